/*
 * Wraps one native update message struct and exposes its type, status, progress counters, error
 * and text through accessor methods, plus two helpers that format progress and controller messages
 * for display. FwUpdateModule fills instances either by popMessage writing the struct in place or
 * by the listener callback copying it in. The Type and Status constants classify what the fields
 * mean.
 */
using System;
using static NORTAVIO.NortavioService;

namespace NORTAVIO {
    /// <summary>
    /// Firmware update message informs about current status and progress of a firmware update thread.
    /// </summary>
    public class FwUpdateMessage {

        public const int TypeNone = 0;
        public const int TypeStatus = 1;
        public const int TypeController = 2;
        public const int TypeProgress = 3;
        public const int TypeMessage = 4;
        public const int TypeError = 5;

        public const int StatusNone = 0;
        public const int StatusUpdateStarted = 1;
        public const int StatusUpdateFinished = 2;
        public const int StatusVerifyStarted = 3;
        public const int StatusVerifyFinished = 4;
        public const int StatusSummaryBegin = 5;
        public const int StatusSummaryEnd = 6;

        public const int StatusConnectStarted = 7;
        public const int StatusConnectFinished = 8;
        public const int StatusDetectSerialStarted = 9;
        public const int StatusDetectSerialFinished = 10;
        public const int StatusBusy = 15;
        public const int StatusWaitingForReconnect = 16;

        public const int StatusStartFlashLoader = 20;
        public const int StatusActivateUpload = 21;
        public const int StatusDeleteFlash = 22;
        public const int StatusUploadImage = 23;
        public const int StatusUploadCanceled = 24;
        public const int StatusResetTarget = 25;
        public const int StatusUploadReady = 26;
        public const int StatusRebootReader = 27;
        public const int StatusFwActivationRequired = 30;
        public const int StatusAutoConfigReset = 31;

        public const int StatusPrhx102PressKey = 50;
        public const int StatusPrh200PressKey = 51;


        /// <summary>
        /// Holds the marshalled native fields that every accessor reads; a new instance starts with
        /// all fields zero and the text null, so its type is None until FwUpdateModule writes into
        /// it.
        /// </summary>
        internal Native_NORTAVIO_FwUpdateMessage internalFwUpdateMessage;


        public int type() {
            return internalFwUpdateMessage.m_type;
        }


        public int status() {
            return internalFwUpdateMessage.m_status;
        }


        public int progress() {
            return internalFwUpdateMessage.m_progress;
        }


        public int progressMax() {
            return internalFwUpdateMessage.m_progressMax;
        }


        public int error() {
            return internalFwUpdateMessage.m_error;
        }


        public string message() {
            return internalFwUpdateMessage.m_message;
        }


        /// <summary>
        /// Returns true if the type != none.
        /// </summary>
        /// <returns></returns>
        public bool isValid() {
            // An unfilled message, such as the result of popMessage on an empty queue, has type
            // zero, so this returns false.
            return type() != TypeNone;
        }


        /// <summary>
        /// Progress of zero or below is treated as the start of the upload, e.g. progress 0 with
        /// progressMax 120 gives "Start image upload: 120 packets", while progress 30 gives "Packet
        /// 30 of 120 done".
        /// </summary>
        public string progressToString() {

            // Progress is 0
            // Starting to upload the image ...
            if (progress() <= 0) {

                return "Start image upload: " + progressMax().ToString() + " packets";
            }

            // Progress is > 0
            // Uploading the image ... x%
            else {
                return "Packet " + progress().ToString() + " of " + progressMax().ToString() + " done";
            }
        }


        public string controllerToString() {

            // The message text serves as the controller label and progress/progressMax as its
            // position, e.g. progress 2 with progressMax 3 yields "Controller " + text + " (2 of
            // 3)".
            return "Controller " + message() + " (" + progress().ToString() + " of " + progressMax().ToString() + ")";
        }


    } // Class FwUpdateMessage


} // Namespace NORTAVIO
