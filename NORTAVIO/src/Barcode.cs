/*
 * Defines a tree of string keys for barcode settings, grouped by nested structs that hold only
 * constants and no runtime state. Each value is the dotted path of struct names down to the
 * member, rooted at Barcode, so Barcode.Type1D.Code_39.Enable holds
 * "Barcode.Type1D.Code_39.Enable". Scanner-wide keys sit directly on Barcode, and per-symbology
 * options sit under Type1D or Type2D and then one struct per symbology. Because they are const,
 * each literal is fixed when a referencing assembly compiles and can be used as a switch case
 * label.
 */
using System.Xml.Serialization;

namespace NORTAVIO
{
    namespace ReaderConfig
    {
        /// <summary>
        /// A container of constants with no fields, so an instance has nothing to hold. The path
        /// text is written out by hand in every literal, so renaming a struct here leaves the old
        /// segment in the values until each literal is edited as well.
        /// </summary>
        public struct Barcode
        {
            /// <summary>
            /// These scanner-wide keys have one segment after the root and are not repeated per
            /// symbology. MirroredImage here is distinct from the MirrorImages and Mirrored leaves
            /// under Type2D.
            /// </summary>
            public const string Aiming = "Barcode.Aiming";
            public const string Light = "Barcode.Light";
            public const string VideoReverse = "Barcode.VideoReverse";
            public const string ScanTime = "Barcode.ScanTime";
            public const string DisplayMode = "Barcode.DisplayMode";
            public const string MirroredImage = "Barcode.MirroredImage";
            public const string PicklistMode = "Barcode.PicklistMode";
            public const string TransmitCodeIDCharacter = "Barcode.TransmitCodeIDCharacter";

            /// <summary>
            /// Sensitivity adds one level for a single Threshold key, giving
            /// "Barcode.Sensitivity.Threshold".
            /// </summary>
            public struct Sensitivity
            {
                public const string Threshold = "Barcode.Sensitivity.Threshold";
            }

            #region Type1D

            /// <summary>
            /// There are twenty-six 1D structs. All but UPC have an Enable key, and many add
            /// MinMessageLength and MaxMessageLength, but the set of leaves varies by symbology, so
            /// no common shape can be assumed when building a key from a symbology name.
            /// </summary>
            public struct Type1D
            {
                /// <summary>
                /// Inverse applies at the Type1D level, and no 1D struct has its own Inverse. In
                /// Type2D, Inverse sits under Aztec, DataMatrix and DotCode instead.
                /// </summary>
                public const string Inverse = "Barcode.Type1D.Inverse";

                public struct AIM_128
                {
                    public const string Enable = "Barcode.Type1D.AIM_128.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.AIM_128.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.AIM_128.MaxMessageLength";
                }

                /// <summary>
                /// TransmitStartStopCharacters and StartStopCharacters are separate keys that
                /// differ only by the Transmit prefix, so a lookup must match the whole string and
                /// not a suffix.
                /// </summary>
                public struct Codabar
                {
                    public const string Enable = "Barcode.Type1D.Codabar.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Codabar.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Codabar.MaxMessageLength";
                    public const string Letter = "Barcode.Type1D.Codabar.Letter";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Codabar.TransmitCheckDigit";
                    public const string TransmitStartStopCharacters = "Barcode.Type1D.Codabar.TransmitStartStopCharacters";
                    public const string StartStopCharacters = "Barcode.Type1D.Codabar.StartStopCharacters";
                }

                public struct Code_11
                {
                    public const string Enable = "Barcode.Type1D.Code_11.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Code_11.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Code_11.MaxMessageLength";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Code_11.TransmitCheckDigit";
                    public const string CheckDigitVerification = "Barcode.Type1D.Code_11.CheckDigitVerification";
                }

                /// <summary>
                /// Code_128, Code_39, Code_93 and Interleaved_2of5 carry Length1 and Length2 next
                /// to MinMessageLength and MaxMessageLength. All four are distinct keys, and this
                /// code sets no relation between them.
                /// </summary>
                public struct Code_128
                {
                    public const string Enable = "Barcode.Type1D.Code_128.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Code_128.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Code_128.MaxMessageLength";
                    public const string Length1 = "Barcode.Type1D.Code_128.Length1";
                    public const string Length2 = "Barcode.Type1D.Code_128.Length2";
                    public const string ReducedQuietZone = "Barcode.Type1D.Code_128.ReducedQuietZone";
                }

                /// <summary>
                /// Code_39 has the most leaves of the 1D structs, twelve. This includes
                /// ConvertCode39ToCode32 and TransmitCode32Prefix, which live under the Code_39
                /// path rather than in a struct of their own.
                /// </summary>
                public struct Code_39
                {
                    public const string Enable = "Barcode.Type1D.Code_39.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Code_39.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Code_39.MaxMessageLength";
                    public const string Length1 = "Barcode.Type1D.Code_39.Length1";
                    public const string Length2 = "Barcode.Type1D.Code_39.Length2";
                    public const string ASCIIDecode = "Barcode.Type1D.Code_39.ASCIIDecode";
                    public const string CheckDigitVerification = "Barcode.Type1D.Code_39.CheckDigitVerification";
                    public const string ConvertCode39ToCode32 = "Barcode.Type1D.Code_39.ConvertCode39ToCode32";
                    public const string ReducedQuietZone = "Barcode.Type1D.Code_39.ReducedQuietZone";
                    public const string TransmitCode32Prefix = "Barcode.Type1D.Code_39.TransmitCode32Prefix";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Code_39.TransmitCheckDigit";
                    public const string TransmitStartStopCharacters = "Barcode.Type1D.Code_39.TransmitStartStopCharacters";
                }

                public struct Code_93
                {
                    public const string Enable = "Barcode.Type1D.Code_93.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Code_93.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Code_93.MaxMessageLength";
                    public const string Length1 = "Barcode.Type1D.Code_93.Length1";
                    public const string Length2 = "Barcode.Type1D.Code_93.Length2";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Code_93.TransmitCheckDigit";                        
                }

                /// <summary>
                /// The add-on flags here are named Enable2BitsAddendaCode and
                /// Enable5BitsAddendaCode, as in ISBN, UPC_A and UPC_E. EAN_8 uses
                /// Enable2BitsExpandCharacters and Enable5BitsExpandCharacters instead, so code
                /// looping over these symbologies cannot build the leaf from one pattern.
                /// </summary>
                public struct EAN_13
                {
                    public const string Enable = "Barcode.Type1D.EAN_13.Enable";                        
                    public const string AddOnCodeRequired = "Barcode.Type1D.EAN_13.AddOnCodeRequired";
                    public const string Enable2BitsAddendaCode = "Barcode.Type1D.EAN_13.Enable2BitsAddendaCode";
                    public const string Enable5BitsAddendaCode = "Barcode.Type1D.EAN_13.Enable5BitsAddendaCode";
                    public const string TransmitCheckDigit = "Barcode.Type1D.EAN_13.TransmitCheckDigit";
                }

                /// <summary>
                /// ExpandToEAN_13 parallels ExpandToUPC_A under UPC_E. Each is a key of the source
                /// symbology and lives only under that symbology's path.
                /// </summary>
                public struct EAN_8
                {
                    public const string Enable = "Barcode.Type1D.EAN_8.Enable";
                    public const string ExpandToEAN_13 = "Barcode.Type1D.EAN_8.ExpandToEAN_13";
                    public const string AddOnCodeRequired = "Barcode.Type1D.EAN_8.AddOnCodeRequired";
                    public const string Enable2BitsExpandCharacters = "Barcode.Type1D.EAN_8.Enable2BitsExpandCharacters";
                    public const string Enable5BitsExpandCharacters = "Barcode.Type1D.EAN_8.Enable5BitsExpandCharacters";
                    public const string TransmitCheckDigit = "Barcode.Type1D.EAN_8.TransmitCheckDigit";
                }

                /// <summary>
                /// GS1_128, ISBT_128, ISSN, ITF_14 and ITF_6 each hold only an Enable key.
                /// </summary>
                public struct GS1_128
                {
                    public const string Enable = "Barcode.Type1D.GS1_128.Enable";
                }

                /// <summary>
                /// Besides Enable, GS1_DataBar has TransmitApplicationID and no length keys.
                /// </summary>
                public struct GS1_DataBar
                {
                    public const string Enable = "Barcode.Type1D.GS1_DataBar.Enable";
                    public const string TransmitApplicationID = "Barcode.Type1D.GS1_DataBar.TransmitApplicationID";
                }

                /// <summary>
                /// ISBN has Format and the two add-on flags but, unlike EAN_13, no
                /// TransmitCheckDigit key.
                /// </summary>
                public struct ISBN
                {
                    public const string Enable = "Barcode.Type1D.ISBN.Enable";
                    public const string AddOnCodeRequired = "Barcode.Type1D.ISBN.AddOnCodeRequired";
                    public const string Enable2BitsAddendaCode = "Barcode.Type1D.ISBN.Enable2BitsAddendaCode";
                    public const string Enable5BitsAddendaCode = "Barcode.Type1D.ISBN.Enable5BitsAddendaCode";
                    public const string Format = "Barcode.Type1D.ISBN.Format";
                }

                public struct ISBT_128
                {
                    public const string Enable = "Barcode.Type1D.ISBT_128.Enable";
                }

                public struct ISSN
                {
                    public const string Enable = "Barcode.Type1D.ISSN.Enable";
                }

                /// <summary>
                /// The check-digit transmit options for ITF_14 and ITF_6 are not in their own
                /// structs. They sit under Interleaved_2of5 as TransmitCheckDigit_ITF_14 and
                /// TransmitCheckDigit_ITF_6, so their keys start with
                /// "Barcode.Type1D.Interleaved_2of5".
                /// </summary>
                public struct ITF_14
                {
                    public const string Enable = "Barcode.Type1D.ITF_14.Enable";
                }

                public struct ITF_6
                {
                    public const string Enable = "Barcode.Type1D.ITF_6.Enable";
                }

                /// <summary>
                /// Industrial_25, Matrix_25 and Standard_25 share the same four leaves: Enable,
                /// MinMessageLength, MaxMessageLength and TransmitCheckDigit. Their keys differ
                /// only in the symbology segment.
                /// </summary>
                public struct Industrial_25
                {
                    public const string Enable = "Barcode.Type1D.Industrial_25.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Industrial_25.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Industrial_25.MaxMessageLength";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Industrial_25.TransmitCheckDigit";
                }

                public struct Interleaved_2of5
                {
                    public const string Enable = "Barcode.Type1D.Interleaved_2of5.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Interleaved_2of5.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Interleaved_2of5.MaxMessageLength";
                    public const string Length1 = "Barcode.Type1D.Interleaved_2of5.Length1";
                    public const string Length2 = "Barcode.Type1D.Interleaved_2of5.Length2";
                    public const string CheckDigitVerification = "Barcode.Type1D.Interleaved_2of5.CheckDigitVerification";
                    public const string ReducedQuietZone = "Barcode.Type1D.Interleaved_2of5.ReducedQuietZone";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Interleaved_2of5.TransmitCheckDigit";
                    /// <summary>
                    /// The _ITF_6 and _ITF_14 suffixes make these two keys distinct from the plain
                    /// TransmitCheckDigit just above.
                    /// </summary>
                    public const string TransmitCheckDigit_ITF_6 = "Barcode.Type1D.Interleaved_2of5.TransmitCheckDigit_ITF_6";
                    public const string TransmitCheckDigit_ITF_14 = "Barcode.Type1D.Interleaved_2of5.TransmitCheckDigit_ITF_14";
                }

                /// <summary>
                /// MSI_Plessey and Plessey are separate structs with separate keys. Only
                /// MSI_Plessey has CheckDigitVerification.
                /// </summary>
                public struct MSI_Plessey
                {
                    public const string Enable = "Barcode.Type1D.MSI_Plessey.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.MSI_Plessey.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.MSI_Plessey.MaxMessageLength";
                    public const string TransmitCheckDigit = "Barcode.Type1D.MSI_Plessey.TransmitCheckDigit";
                    public const string CheckDigitVerification = "Barcode.Type1D.MSI_Plessey.CheckDigitVerification";
                }

                public struct Matrix_25
                {
                    public const string Enable = "Barcode.Type1D.Matrix_25.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Matrix_25.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Matrix_25.MaxMessageLength";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Matrix_25.TransmitCheckDigit";
                }

                public struct Plessey
                {
                    public const string Enable = "Barcode.Type1D.Plessey.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Plessey.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Plessey.MaxMessageLength";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Plessey.TransmitCheckDigit";
                }

                public struct Standard_25
                {
                    public const string Enable = "Barcode.Type1D.Standard_25.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.Standard_25.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.Standard_25.MaxMessageLength";
                    public const string TransmitCheckDigit = "Barcode.Type1D.Standard_25.TransmitCheckDigit";
                }

                /// <summary>
                /// UCC_EAN_128 has Enable and message-length bounds but no check-digit keys.
                /// GS1_128 is a separate struct with Enable only.
                /// </summary>
                public struct UCC_EAN_128
                {
                    public const string Enable = "Barcode.Type1D.UCC_EAN_128.Enable";
                    public const string MinMessageLength = "Barcode.Type1D.UCC_EAN_128.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type1D.UCC_EAN_128.MaxMessageLength";
                }

                /// <summary>
                /// Among the Type1D structs, only UPC lacks an Enable key. Its path is separate
                /// from UPC_A and UPC_E, so "Barcode.Type1D.UPC.ReducedQuietZone" is not found
                /// under either of them.
                /// </summary>
                public struct UPC
                {
                    public const string ReducedQuietZone = "Barcode.Type1D.UPC.ReducedQuietZone";
                }

                public struct UPC_A
                {
                    public const string Enable = "Barcode.Type1D.UPC_A.Enable";
                    public const string AddOnCodeRequired = "Barcode.Type1D.UPC_A.AddOnCodeRequired";
                    public const string Enable2BitsAddendaCode = "Barcode.Type1D.UPC_A.Enable2BitsAddendaCode";
                    public const string Enable5BitsAddendaCode = "Barcode.Type1D.UPC_A.Enable5BitsAddendaCode";
                    public const string TransmitCheckDigit = "Barcode.Type1D.UPC_A.TransmitCheckDigit";
                    public const string TransmitPrecursor = "Barcode.Type1D.UPC_A.TransmitPrecursor";
                }

                /// <summary>
                /// ExpandToUPC_A is a UPC_E key. TransmitPrecursor appears under both UPC_A and
                /// UPC_E as two separate strings.
                /// </summary>
                public struct UPC_E
                {
                    public const string Enable = "Barcode.Type1D.UPC_E.Enable";
                    public const string ExpandToUPC_A = "Barcode.Type1D.UPC_E.ExpandToUPC_A";
                    public const string AddOnCodeRequired = "Barcode.Type1D.UPC_E.AddOnCodeRequired";
                    public const string Enable2BitsAddendaCode = "Barcode.Type1D.UPC_E.Enable2BitsAddendaCode";
                    public const string Enable5BitsAddendaCode = "Barcode.Type1D.UPC_E.Enable5BitsAddendaCode";
                    public const string TransmitCheckDigit = "Barcode.Type1D.UPC_E.TransmitCheckDigit";
                    public const string TransmitPrecursor = "Barcode.Type1D.UPC_E.TransmitPrecursor";
                }

                /// <summary>
                /// UPC_E1 carries only Enable and TransmitCheckDigit, without the add-on, expand or
                /// precursor keys of UPC_E.
                /// </summary>
                public struct UPC_E1
                {
                    public const string Enable = "Barcode.Type1D.UPC_E1.Enable";
                    public const string TransmitCheckDigit = "Barcode.Type1D.UPC_E1.TransmitCheckDigit";
                }
            }

            #endregion

            #region Type2D

            /// <summary>
            /// There are six 2D structs. DataMatrix, PDF417 and QR_Code share SingleTwin,
            /// ForwardBackward, EnableECIOutput and CharacterEncoding, so switching among them
            /// changes only the symbology segment of those keys.
            /// </summary>
            public struct Type2D
            {
                /// <summary>
                /// Aztec has Enable and Inverse but no message-length keys.
                /// </summary>
                public struct Aztec
                {
                    public const string Enable = "Barcode.Type2D.Aztec.Enable";
                    public const string Inverse = "Barcode.Type2D.Aztec.Inverse";
                }

                /// <summary>
                /// Chinese_Sensible_Code has SingleTwin and ForwardBackward like the matrix codes
                /// below, but no EnableECIOutput or CharacterEncoding keys.
                /// </summary>
                public struct Chinese_Sensible_Code
                {
                    public const string Enable = "Barcode.Type2D.Chinese_Sensible_Code.Enable";
                    public const string MinMessageLength = "Barcode.Type2D.Chinese_Sensible_Code.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type2D.Chinese_Sensible_Code.MaxMessageLength";
                    public const string SingleTwin = "Barcode.Type2D.Chinese_Sensible_Code.SingleTwin";
                    public const string ForwardBackward = "Barcode.Type2D.Chinese_Sensible_Code.ForwardBackward";
                }

                /// <summary>
                /// DataMatrix has ten leaves, the most of any 2D struct. These include
                /// MirrorImages, while DotCode uses Mirrored, so the key for a mirror option
                /// depends on the symbology.
                /// </summary>
                public struct DataMatrix
                {
                    public const string Enable = "Barcode.Type2D.DataMatrix.Enable";
                    public const string MinMessageLength = "Barcode.Type2D.DataMatrix.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type2D.DataMatrix.MaxMessageLength";
                    public const string Inverse = "Barcode.Type2D.DataMatrix.Inverse";
                    public const string DisableRectangularSymbols = "Barcode.Type2D.DataMatrix.DisableRectangularSymbols";
                    public const string MirrorImages = "Barcode.Type2D.DataMatrix.MirrorImages";
                    public const string SingleTwin = "Barcode.Type2D.DataMatrix.SingleTwin";
                    public const string ForwardBackward = "Barcode.Type2D.DataMatrix.ForwardBackward";
                    public const string EnableECIOutput = "Barcode.Type2D.DataMatrix.EnableECIOutput";
                    public const string CharacterEncoding = "Barcode.Type2D.DataMatrix.CharacterEncoding";
                }

                /// <summary>
                /// DotCode has Prioritize, a leaf found in no other struct in this file, and it has
                /// no length bounds.
                /// </summary>
                public struct DotCode
                {
                    public const string Enable = "Barcode.Type2D.DotCode.Enable";
                    public const string Inverse = "Barcode.Type2D.DotCode.Inverse";
                    public const string Mirrored = "Barcode.Type2D.DotCode.Mirrored";
                    public const string Prioritize = "Barcode.Type2D.DotCode.Prioritize";
                }

                /// <summary>
                /// PDF417 and QR_Code have the same seven leaves, so their keys differ only in the
                /// symbology segment.
                /// </summary>
                public struct PDF417
                {
                    public const string Enable = "Barcode.Type2D.PDF417.Enable";
                    public const string MinMessageLength = "Barcode.Type2D.PDF417.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type2D.PDF417.MaxMessageLength";
                    public const string SingleTwin = "Barcode.Type2D.PDF417.SingleTwin";
                    public const string ForwardBackward = "Barcode.Type2D.PDF417.ForwardBackward";
                    public const string EnableECIOutput = "Barcode.Type2D.PDF417.EnableECIOutput";
                    public const string CharacterEncoding = "Barcode.Type2D.PDF417.CharacterEncoding";
                }

                public struct QR_Code
                {
                    public const string Enable = "Barcode.Type2D.QR_Code.Enable";
                    public const string MinMessageLength = "Barcode.Type2D.QR_Code.MinMessageLength";
                    public const string MaxMessageLength = "Barcode.Type2D.QR_Code.MaxMessageLength";
                    public const string SingleTwin = "Barcode.Type2D.QR_Code.SingleTwin";
                    public const string ForwardBackward = "Barcode.Type2D.QR_Code.ForwardBackward";
                    public const string EnableECIOutput = "Barcode.Type2D.QR_Code.EnableECIOutput";
                    public const string CharacterEncoding = "Barcode.Type2D.QR_Code.CharacterEncoding";
                }
            }

            #endregion
        }
    }
}
