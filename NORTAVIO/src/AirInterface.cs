/*
 * Defines a tree of string keys for reader settings under the AirInterface branch. Nested structs
 * serve only as a naming hierarchy and carry no instance fields or runtime state. Every constant's
 * value is the dotted path of structs leading to it, starting at AirInterface and leaving out the
 * enclosing namespaces, so AirInterface.Multiplexer.Enable holds
 * "AirInterface.Multiplexer.Enable". Callers reach a key through the same member path that it
 * spells, and because the members are const the text is fixed when the calling code compiles. The
 * branches split settings into multiplexer, antenna, region, RF power mode and miscellaneous
 * protocol options, and most of these are separated again into HF and UHF.
 */
using System;
using System.Xml.Serialization;

namespace NORTAVIO
{
    namespace ReaderConfig
    {
        /// <summary>
        /// A struct used only to group constants. It has no fields, so default(AirInterface) or new
        /// AirInterface() carries nothing and is never needed to read a key. Being const, each
        /// member can be used as a switch case label or an attribute argument. Its value is copied
        /// into any assembly that references it when that assembly compiles, so changing a literal
        /// here needs those callers rebuilt before they see the new text.
        /// </summary>
        public struct AirInterface
        {
            /// <summary>
            /// Root-level keys have one segment after AirInterface, and each nested struct below
            /// adds one more segment. For example, the third HF internal antenna time is built from
            /// AirInterface, Multiplexer, HF, Internal, Antenna, No3 and ActiveTime, which is seven
            /// segments.
            /// </summary>
            public const string TimeLimit = "AirInterface.TimeLimit";
            public const string RFPower = "AirInterface.RFPower";
            public const string RFProfile = "AirInterface.RFProfile";
            public const string ScanTime = "AirInterface.ScanTime";
            /// <summary>
            /// RFOnHoldTime, ScanTime and TimeLimit share the root level. They are plain strings
            /// with no type or range attached, so only the final segment tells them apart.
            /// </summary>
            public const string RFOnHoldTime = "AirInterface.RFOnHoldTime";

            #region Multiplexer

            /// <summary>
            /// Multiplexer keys split first by HF and UHF and then by External and Internal. The
            /// three keys directly below apply at the multiplexer level, outside either split.
            /// </summary>
            public struct Multiplexer
            {
                /// <summary>
                /// Enable, EnableAntennas and SelectedDefaultAntenna share the prefix
                /// "AirInterface.Multiplexer." and differ only in the last segment, so a lookup
                /// must use the whole string.
                /// </summary>
                public const string Enable = "AirInterface.Multiplexer.Enable";
                public const string EnableAntennas = "AirInterface.Multiplexer.EnableAntennas";
                public const string SelectedDefaultAntenna = "AirInterface.Multiplexer.SelectedDefaultAntenna";

                /// <summary>
                /// In the HF branch, External carries ActiveTime for eight numbered antennas and
                /// SelectedAntennas for four numbered outputs. Internal carries ActiveTime for
                /// eight antennas and a single SelectedAntennas key for the whole branch.
                /// </summary>
                public struct HF
                {
                    public struct External
                    {
                        /// <summary>
                        /// Type, SwitchCondition, InputChannelMode and NoOfOutputChannels are
                        /// independent keys. NoOfOutputChannels is not tied in this code to the
                        /// four Output structs below.
                        /// </summary>
                        public const string Type = "AirInterface.Multiplexer.HF.External.Type";
                        public const string SwitchCondition = "AirInterface.Multiplexer.HF.External.SwitchCondition";
                        public const string InputChannelMode = "AirInterface.Multiplexer.HF.External.InputChannelMode";
                        public const string NoOfOutputChannels = "AirInterface.Multiplexer.HF.External.NoOfOutputChannels";

                        /// <summary>
                        /// Each numbered struct, No1 to No8, holds one ActiveTime key. The number
                        /// appears both as the struct name and as a path segment, so antenna 5 maps
                        /// to "...External.Antenna.No5.ActiveTime". There is no indexer or lookup
                        /// by number, so code that picks a key from an integer must branch over
                        /// these members or compose the same dotted text itself.
                        /// </summary>
                        public struct Antenna
                        {
                            public struct No1
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No1.ActiveTime";
                            }

                            public struct No2
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No2.ActiveTime";
                            }

                            public struct No3
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No3.ActiveTime";
                            }

                            public struct No4
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No4.ActiveTime";
                            }

                            public struct No5
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No5.ActiveTime";
                            }

                            public struct No6
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No6.ActiveTime";
                            }

                            public struct No7
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No7.ActiveTime";
                            }

                            public struct No8
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.External.Antenna.No8.ActiveTime";
                            }
                        }

                        /// <summary>
                        /// Output selections exist for No1 to No4 only, which is half the eight
                        /// antenna entries above. No key exists here for a fifth output.
                        /// </summary>
                        public struct Output
                        {
                            public struct No1
                            {
                                public const string SelectedAntennas = "AirInterface.Multiplexer.HF.External.Output.No1.SelectedAntennas";
                            }

                            public struct No2
                            {
                                public const string SelectedAntennas = "AirInterface.Multiplexer.HF.External.Output.No2.SelectedAntennas";
                            }

                            public struct No3
                            {
                                public const string SelectedAntennas = "AirInterface.Multiplexer.HF.External.Output.No3.SelectedAntennas";
                            }

                            public struct No4
                            {
                                public const string SelectedAntennas = "AirInterface.Multiplexer.HF.External.Output.No4.SelectedAntennas";
                            }
                        }
                    }

                    /// <summary>
                    /// Internal holds SelectedAntennas once for the whole branch, next to
                    /// AntennaSelectionMode and NoOfAntennas, whereas External holds it once per
                    /// output.
                    /// </summary>
                    public struct Internal
                    {
                        /// <summary>
                        /// AntennaSelectionMode and NoOfAntennas repeat under UHF.Internal with UHF
                        /// in place of HF, so the same leaf name maps to two different keys
                        /// depending on the band segment.
                        /// </summary>
                        public const string AntennaSelectionMode = "AirInterface.Multiplexer.HF.Internal.AntennaSelectionMode";
                        public const string NoOfAntennas = "AirInterface.Multiplexer.HF.Internal.NoOfAntennas";
                        public const string SelectedAntennas = "AirInterface.Multiplexer.HF.Internal.SelectedAntennas";

                        /// <summary>
                        /// These are the same eight ActiveTime leaves as the external set, told
                        /// apart only by the Internal segment. For example,
                        /// "...HF.Internal.Antenna.No3.ActiveTime" differs from
                        /// "...HF.External.Antenna.No3.ActiveTime".
                        /// </summary>
                        public struct Antenna
                        {
                            public struct No1
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.Internal.Antenna.No1.ActiveTime";
                            }

                            public struct No2
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.Internal.Antenna.No2.ActiveTime";
                            }

                            public struct No3
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.Internal.Antenna.No3.ActiveTime";
                            }

                            public struct No4
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.Internal.Antenna.No4.ActiveTime";
                            }

                            public struct No5
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.Internal.Antenna.No5.ActiveTime";
                            }

                            public struct No6
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.Internal.Antenna.No6.ActiveTime";
                            }

                            public struct No7
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.Internal.Antenna.No7.ActiveTime";
                            }

                            public struct No8
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.HF.Internal.Antenna.No8.ActiveTime";
                            }
                        }
                    }
                }

                /// <summary>
                /// UHF mirrors HF in shape but not in size. External has only Output No1 to No4 and
                /// no antenna times, and Internal has ActiveTime for four antennas instead of
                /// eight. UHF also puts SwitchCondition under Internal, while HF puts it under
                /// External.
                /// </summary>
                public struct UHF
                {
                    public struct External
                    {
                        public struct Output
                        {
                            public struct No1
                            {
                                public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.External.Output.No1.SelectedAntennas";
                            }

                            public struct No2
                            {
                                public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.External.Output.No2.SelectedAntennas";
                            }

                            public struct No3
                            {
                                public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.External.Output.No3.SelectedAntennas";
                            }

                            public struct No4
                            {
                                public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.External.Output.No4.SelectedAntennas";
                            }
                        }
                    }

                    public struct Internal
                    {
                        /// <summary>
                        /// SwitchCondition here and the HF External SwitchCondition are two
                        /// distinct strings, differing in both the band and the External or
                        /// Internal segment.
                        /// </summary>
                        public const string SwitchCondition = "AirInterface.Multiplexer.UHF.Internal.SwitchCondition";
                        public const string AntennaSelectionMode = "AirInterface.Multiplexer.UHF.Internal.AntennaSelectionMode";
                        public const string NoOfAntennas = "AirInterface.Multiplexer.UHF.Internal.NoOfAntennas";
                        public const string SelectedAntennas = "AirInterface.Multiplexer.UHF.Internal.SelectedAntennas";

                        /// <summary>
                        /// There are four numbered ActiveTime keys here. No5 to No8 exist only in
                        /// the two HF antenna branches.
                        /// </summary>
                        public struct Antenna
                        {
                            public struct No1
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.UHF.Internal.Antenna.No1.ActiveTime";
                            }

                            public struct No2
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.UHF.Internal.Antenna.No2.ActiveTime";
                            }

                            public struct No3
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.UHF.Internal.Antenna.No3.ActiveTime";
                            }

                            public struct No4
                            {
                                public const string ActiveTime = "AirInterface.Multiplexer.UHF.Internal.Antenna.No4.ActiveTime";
                            }
                        }
                    }
                }
            }

            #endregion

            #region Antenna

            /// <summary>
            /// Per-antenna settings are again split into HF and UHF, each with a Miscellaneous
            /// struct for keys not tied to one numbered antenna.
            /// </summary>
            public struct Antenna
            {
                public struct HF
                {
                    public struct Miscellaneous
                    {
                        /// <summary>
                        /// Enable_DCPower appears here and again under No1 to No4. The paths differ
                        /// by the Miscellaneous or NoN segment, so these are five distinct keys and
                        /// a caller must pick the level it means.
                        /// </summary>
                        public const string Enable_PowerUpTuning = "AirInterface.Antenna.HF.Miscellaneous.Enable_PowerUpTuning";
                        public const string Enable_DCPower = "AirInterface.Antenna.HF.Miscellaneous.Enable_DCPower";
                        public const string MinimumLevelMode = "AirInterface.Antenna.HF.Miscellaneous.MinimumLevelMode";
                        public const string MinimumLevel = "AirInterface.Antenna.HF.Miscellaneous.MinimumLevel";
                        public const string Enable_TagDetect = "AirInterface.Antenna.HF.Miscellaneous.Enable_TagDetect";
                    }

                    /// <summary>
                    /// Only No1 has OutputPower, PowerOnTime and a Filter sub-branch. No2 to No4
                    /// carry just Enable_DCPower.
                    /// </summary>
                    public struct No1
                    {
                        public const string OutputPower = "AirInterface.Antenna.HF.No1.OutputPower";
                        public const string PowerOnTime = "AirInterface.Antenna.HF.No1.PowerOnTime";
                        public const string Enable_DCPower = "AirInterface.Antenna.HF.No1.Enable_DCPower";

                        /// <summary>
                        /// Filter adds one more level, giving the six-segment key
                        /// "AirInterface.Antenna.HF.No1.Filter.SensitivityLevel".
                        /// </summary>
                        public struct Filter
                        {
                            public const string SensitivityLevel = "AirInterface.Antenna.HF.No1.Filter.SensitivityLevel";
                        }
                    }

                    public struct No2
                    {
                        public const string Enable_DCPower = "AirInterface.Antenna.HF.No2.Enable_DCPower";
                    }

                    public struct No3
                    {
                        public const string Enable_DCPower = "AirInterface.Antenna.HF.No3.Enable_DCPower";
                    }

                    public struct No4
                    {
                        public const string Enable_DCPower = "AirInterface.Antenna.HF.No4.Enable_DCPower";
                    }
                }

                /// <summary>
                /// UHF antennas No1 to No4 each have the same three leaves, OutputPower, RSSIFilter
                /// and Enable_DCPower, so their keys differ only in the NoN segment.
                /// </summary>
                public struct UHF
                {
                    public struct Miscellaneous
                    {
                        public const string Gain = "AirInterface.Antenna.UHF.Miscellaneous.Gain";
                        public const string Type = "AirInterface.Antenna.UHF.Miscellaneous.Type";
                        public const string Enable_DCPower = "AirInterface.Antenna.UHF.Miscellaneous.Enable_DCPower";

                        /// <summary>
                        /// RSSIStartLevel sits under Miscellaneous and not under any numbered
                        /// antenna, so there is only one such key for UHF.
                        /// </summary>
                        public const string RSSIStartLevel = "AirInterface.Antenna.UHF.Miscellaneous.RSSIStartLevel";
                    }

                    /// <summary>
                    /// Int holds OutputPower and RSSIFilter like a numbered antenna but has no
                    /// Enable_DCPower. Its keys start with "AirInterface.Antenna.UHF.Int".
                    /// </summary>
                    public struct Int
                    {
                        public const string OutputPower = "AirInterface.Antenna.UHF.Int.OutputPower";
                        public const string RSSIFilter = "AirInterface.Antenna.UHF.Int.RSSIFilter";
                    }

                    public struct No1
                    {
                        public const string OutputPower = "AirInterface.Antenna.UHF.No1.OutputPower";
                        public const string RSSIFilter = "AirInterface.Antenna.UHF.No1.RSSIFilter";
                        public const string Enable_DCPower = "AirInterface.Antenna.UHF.No1.Enable_DCPower";
                    }

                    public struct No2
                    {
                        public const string OutputPower = "AirInterface.Antenna.UHF.No2.OutputPower";
                        public const string RSSIFilter = "AirInterface.Antenna.UHF.No2.RSSIFilter";
                        public const string Enable_DCPower = "AirInterface.Antenna.UHF.No2.Enable_DCPower";
                    }

                    public struct No3
                    {
                        public const string OutputPower = "AirInterface.Antenna.UHF.No3.OutputPower";
                        public const string RSSIFilter = "AirInterface.Antenna.UHF.No3.RSSIFilter";
                        public const string Enable_DCPower = "AirInterface.Antenna.UHF.No3.Enable_DCPower";
                    }

                    public struct No4
                    {
                        public const string OutputPower = "AirInterface.Antenna.UHF.No4.OutputPower";
                        public const string RSSIFilter = "AirInterface.Antenna.UHF.No4.RSSIFilter";
                        public const string Enable_DCPower = "AirInterface.Antenna.UHF.No4.Enable_DCPower";
                    }
                }
            }

            #endregion

            #region Region

            /// <summary>
            /// Region keys exist only for UHF. Regulation sits at the UHF level beside the EU, FCC
            /// and Korea channel branches.
            /// </summary>
            public struct Region
            {
                public struct UHF
                {
                    public const string Regulation = "AirInterface.Region.UHF.Regulation";

                    public struct EU
                    {
                        public struct Channel
                        {
                            /// <summary>
                            /// There are fifteen Enable_ flags, one per channel name: prefixes 865,
                            /// 866 and 867, each with suffixes 1, 3, 5, 7 and 9. The channel is
                            /// encoded only in the member name and key text, so visiting all of
                            /// them needs reflection or an explicit list.
                            /// </summary>
                            public struct EN302208_with_LBT
                            {
                                public const string Enable_865MHz1 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz1";
                                public const string Enable_865MHz3 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz3";
                                public const string Enable_865MHz5 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz5";
                                public const string Enable_865MHz7 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz7";
                                public const string Enable_865MHz9 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_865MHz9";
                                public const string Enable_866MHz1 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz1";
                                public const string Enable_866MHz3 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz3";
                                public const string Enable_866MHz5 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz5";
                                public const string Enable_866MHz7 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz7";
                                public const string Enable_866MHz9 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_866MHz9";
                                public const string Enable_867MHz1 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz1";
                                public const string Enable_867MHz3 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz3";
                                public const string Enable_867MHz5 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz5";
                                public const string Enable_867MHz7 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz7";
                                public const string Enable_867MHz9 = "AirInterface.Region.UHF.EU.Channel.EN302208_with_LBT.Enable_867MHz9";
                            }

                            /// <summary>
                            /// The preferred-channel set is a count key plus four numbered slots,
                            /// ChannelNo1 to ChannelNo4. The count and the slots are independent
                            /// strings.
                            /// </summary>
                            public struct EN302208_4_ChannelPlan
                            {
                                public struct PreferredChannels
                                {
                                    public const string NoOfChannels = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.NoOfChannels";
                                    public const string ChannelNo1 = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.ChannelNo1";
                                    public const string ChannelNo2 = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.ChannelNo2";
                                    public const string ChannelNo3 = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.ChannelNo3";
                                    public const string ChannelNo4 = "AirInterface.Region.UHF.EU.Channel.EN302208_4_ChannelPlan.PreferredChannels.ChannelNo4";
                                }
                            }

                            /// <summary>
                            /// Morocco holds a single ChannelNo1 key.
                            /// </summary>
                            public struct Morocco
                            {
                                public const string ChannelNo1 = "AirInterface.Region.UHF.EU.Channel.Morocco.ChannelNo1";
                            }

                            /// <summary>
                            /// EN300220 holds only a Disable_ flag, which is named with the
                            /// opposite sense to the Enable_ flags in EN302208_with_LBT.
                            /// </summary>
                            public struct EN300220
                            {
                                public const string Disable_869MHz_FallbackChannel = "AirInterface.Region.UHF.EU.Channel.EN300220.Disable_869MHz_FallbackChannel";
                            }
                        }
                    }

                    /// <summary>
                    /// FCC.Channel has its own ChannelAllocationMode, UpperChannel and
                    /// LowerChannel. Japan nests inside FCC.Channel, so the Japan keys begin with
                    /// "AirInterface.Region.UHF.FCC.Channel.Japan".
                    /// </summary>
                    public struct FCC
                    {
                        public struct Channel
                        {
                            public const string ChannelAllocationMode = "AirInterface.Region.UHF.FCC.Channel.ChannelAllocationMode";
                            public const string UpperChannel = "AirInterface.Region.UHF.FCC.Channel.UpperChannel";
                            public const string LowerChannel = "AirInterface.Region.UHF.FCC.Channel.LowerChannel";

                            /// <summary>
                            /// LowerChannel and UpperChannel are declared in the opposite order
                            /// here from the parent struct. This changes nothing, because each is
                            /// used by name.
                            /// </summary>
                            public struct Japan
                            {
                                public const string LowerChannel = "AirInterface.Region.UHF.FCC.Channel.Japan.LowerChannel";
                                public const string UpperChannel = "AirInterface.Region.UHF.FCC.Channel.Japan.UpperChannel";
                            }
                        }
                    }

                    /// <summary>
                    /// Korea repeats the FCC channel leaf names under its own path.
                    /// ChannelAllocationMode for Korea and for FCC are different strings, so code
                    /// written against one region's key does not touch the other's.
                    /// </summary>
                    public struct Korea
                    {
                        public struct Channel
                        {
                            public const string LowerChannel = "AirInterface.Region.UHF.Korea.Channel.LowerChannel";
                            public const string UpperChannel = "AirInterface.Region.UHF.Korea.Channel.UpperChannel";
                            public const string ChannelAllocationMode = "AirInterface.Region.UHF.Korea.Channel.ChannelAllocationMode";
                        }
                    }
                }
            }

            #endregion

            #region RFPowerMode

            /// <summary>
            /// RFPowerMode holds a single Startup key, one level below the root.
            /// </summary>
            public struct RFPowerMode
            {
                public const string Startup = "AirInterface.RFPowerMode.Startup";
            }

            #endregion

            #region Miscellaneous

            /// <summary>
            /// Protocol options exist only for HF. Modulation appears twice, at the HF level and
            /// under ISO_15693, as two separate keys.
            /// </summary>
            public struct Miscellaneous
            {
                public struct HF
                {
                    /// <summary>
                    /// ReceiverChannel and ReceiverSensitivity sit directly under HF and have no
                    /// per-protocol copy.
                    /// </summary>
                    public const string Modulation = "AirInterface.Miscellaneous.HF.Modulation";
                    public const string ReceiverChannel = "AirInterface.Miscellaneous.HF.ReceiverChannel";
                    public const string ReceiverSensitivity = "AirInterface.Miscellaneous.HF.ReceiverSensitivity";

                    /// <summary>
                    /// ASK_Modulation, ISO_15693_ICode1, ICodeUID_ICodeEPC and ISO_18000_3M3 each
                    /// nest an ErrorHandling struct with a single WeakCollision key. Because the
                    /// leaf name is shared, only the protocol segment selects which setting is
                    /// meant.
                    /// </summary>
                    public struct ASK_Modulation
                    {
                        public struct ErrorHandling
                        {
                            public const string WeakCollision = "AirInterface.Miscellaneous.HF.ASK_Modulation.ErrorHandling.WeakCollision";
                        }
                    }

                    public struct ISO_15693_ICode1
                    {
                        public struct ErrorHandling
                        {
                            public const string WeakCollision = "AirInterface.Miscellaneous.HF.ISO_15693_ICode1.ErrorHandling.WeakCollision";
                        }
                    }

                    public struct ICodeUID_ICodeEPC
                    {
                        public struct ErrorHandling
                        {
                            public const string WeakCollision = "AirInterface.Miscellaneous.HF.ICodeUID_ICodeEPC.ErrorHandling.WeakCollision";
                        }
                    }

                    public struct ISO_18000_3M3
                    {
                        public struct ErrorHandling
                        {
                            public const string WeakCollision = "AirInterface.Miscellaneous.HF.ISO_18000_3M3.ErrorHandling.WeakCollision";
                        }
                    }

                    /// <summary>
                    /// ISO_15693 and ISO_15693_ICode1 are sibling structs, so their keys share only
                    /// the prefix up to "AirInterface.Miscellaneous.HF".
                    /// </summary>
                    public struct ISO_15693
                    {
                        public const string Modulation = "AirInterface.Miscellaneous.HF.ISO_15693.Modulation";
                        public const string SubCarrier = "AirInterface.Miscellaneous.HF.ISO_15693.SubCarrier";
                    }
                }
            }

            #endregion
        }
    }
}
