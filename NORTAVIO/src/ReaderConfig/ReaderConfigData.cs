/*
 * The following supported structures are available:
 *
 * PowerManagement
 * SystemTools
 * Transponder
 * PeripheralDevice
 */

namespace NORTAVIO.ReaderConfig
{
    /// <summary>
    /// Defines a tree of nested structs whose const string fields name configuration entries,
    /// grouped under PeripheralDevice, PowerManagement, SystemTools and Transponder. The structs
    /// hold no instance data and serve only as scopes, so a caller writes a dotted path such as
    /// PeripheralDevice.Output.SettlingTime to get a key. Every value spells out the field's own
    /// struct path below the namespace, followed by the field name, so the key text matches the
    /// path written in code. Because the fields are const, the compiler copies their text into each
    /// caller, and a changed value reaches other assemblies only when those are rebuilt.
    /// </summary>
    public struct PeripheralDevice
    {
        /// <summary>
        /// Per-output antenna numbers are grouped by bus address. The Mode and TriggerFilter groups
        /// follow, and four keys sit directly on GatePeopleCounter.
        /// </summary>
        public struct GatePeopleCounter
        {
            /// <summary>
            /// BusAddr1, BusAddr2 and BusAddr3 share one shape: an Output group with No1 to No3,
            /// each holding a single AntennaNo key. Only the BusAddrN segment of the string changes
            /// between them.
            /// </summary>
            public struct BusAddr1
            {
                /// <summary>
                /// Code inside BusAddr1 that writes a bare Output gets this struct, because name
                /// lookup picks the nearest nested type. Elsewhere in PeripheralDevice it gets
                /// PeripheralDevice.Output, so qualify the name when in doubt.
                /// </summary>
                public struct Output
                {
                    /// <summary>
                    /// No1 to No3 are separate types, not an array, so choosing an output at run
                    /// time needs a switch or a lookup table written by the caller.
                    /// </summary>
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            /// <summary>
                            /// Being const, this string can serve as a case label in a switch over
                            /// key strings, which lets a caller map a key back to its bus address
                            /// and output number.
                            /// </summary>
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr1.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                    /// <summary>
                    /// Same layout as No1; only the No2 segment of the key text differs.
                    /// </summary>
                    public struct No2
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr1.Output.No2.ReadEventActivation.AntennaNo";
                        }
                    }
                    /// <summary>
                    /// Same layout as No1 and No2, with No3 in the key text.
                    /// </summary>
                    public struct No3
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr1.Output.No3.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            /// <summary>
            /// Same three outputs as BusAddr1. The strings differ from BusAddr1 only in the
            /// BusAddr2 segment, so copying a block means changing that segment in every string as
            /// well as in the struct name.
            /// </summary>
            public struct BusAddr2
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr2.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                    public struct No2
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr2.Output.No2.ReadEventActivation.AntennaNo";
                        }
                    }
                    public struct No3
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr2.Output.No3.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            /// <summary>
            /// Third and last counter address here. Its keys carry BusAddr3 and otherwise match the
            /// two blocks above.
            /// </summary>
            public struct BusAddr3
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr3.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                    public struct No2
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr3.Output.No2.ReadEventActivation.AntennaNo";
                        }
                    }
                    public struct No3
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.GatePeopleCounter.BusAddr3.Output.No3.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            /// <summary>
            /// Grouping under Mode adds a Mode segment to each key string. Moving a field out of
            /// this struct without editing its text would leave the string and the code path out of
            /// step.
            /// </summary>
            public struct Mode
            {
                public const string EnableGPC = "PeripheralDevice.GatePeopleCounter.Mode.EnableGPC";
                public const string EnableIO = "PeripheralDevice.GatePeopleCounter.Mode.EnableIO";
                public const string EnableNotifyCounter = "PeripheralDevice.GatePeopleCounter.Mode.EnableNotifyCounter";
            }

            /// <summary>
            /// The two time limits differ only in Before and After. Both are plain strings, so
            /// swapping them at a call site would not be caught at compile time.
            /// </summary>
            public struct TriggerFilter
            {
                public const string TimeLimit_TagDetectionBeforeTrigger = "PeripheralDevice.GatePeopleCounter.TriggerFilter.TimeLimit_TagDetectionBeforeTrigger";
                public const string TimeLimit_TagDetectionAfterTrigger = "PeripheralDevice.GatePeopleCounter.TriggerFilter.TimeLimit_TagDetectionAfterTrigger";
            }

            /// <summary>
            /// These four keys sit directly on GatePeopleCounter, so their strings have no group
            /// segment between GatePeopleCounter and the field name.
            /// </summary>
            public const string DirectionMode = "PeripheralDevice.GatePeopleCounter.DirectionMode";
            public const string DetectionMode = "PeripheralDevice.GatePeopleCounter.DetectionMode";
            public const string AntennaType = "PeripheralDevice.GatePeopleCounter.AntennaType";
            public const string NotifyChannel = "PeripheralDevice.GatePeopleCounter.NotifyChannel";
        }

        /// <summary>
        /// Uses bus addresses 11 to 17, seven in all. Each has a single output No1, unlike the
        /// counter's three outputs per address.
        /// </summary>
        public struct LedController
        {
            /// <summary>
            /// BusAddr11 to BusAddr17 repeat this shape, and the address number in the struct name
            /// must match the one in the key text.
            /// </summary>
            public struct BusAddr11
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.LedController.BusAddr11.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            public struct BusAddr12
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.LedController.BusAddr12.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            /// <summary>
            /// Same single-output layout as BusAddr11, with BusAddr13 in the key text.
            /// </summary>
            public struct BusAddr13
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.LedController.BusAddr13.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            public struct BusAddr14
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.LedController.BusAddr14.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            public struct BusAddr15
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.LedController.BusAddr15.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            /// <summary>
            /// Same layout again; only the BusAddr16 segment distinguishes these keys from the
            /// neighbouring addresses.
            /// </summary>
            public struct BusAddr16
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.LedController.BusAddr16.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            public struct BusAddr17
            {
                public struct Output
                {
                    public struct No1
                    {
                        public struct ReadEventActivation
                        {
                            public const string AntennaNo = "PeripheralDevice.LedController.BusAddr17.Output.No1.ReadEventActivation.AntennaNo";
                        }
                    }
                }
            }

            /// <summary>
            /// A direct key on LedController, outside any bus address, so its string carries no
            /// address or output segment.
            /// </summary>
            public const string AlarmColor = "PeripheralDevice.LedController.AlarmColor";
        }

        /// <summary>
        /// This Output sits directly in PeripheralDevice, unlike the Output structs nested under
        /// each bus address. Its keys carry no bus address or output number.
        /// </summary>
        public struct Output
        {
            public const string SettlingMode = "PeripheralDevice.Output.SettlingMode";
            public const string SettlingTime = "PeripheralDevice.Output.SettlingTime";
        }
    }

    /// <summary>
    /// All eight keys sit directly on PowerManagement with no subgroups, so each string has just
    /// two segments.
    /// </summary>
    public struct PowerManagement
    {
        public const string Mode = "PowerManagement.Mode";
        public const string WakeUpPulse = "PowerManagement.WakeUpPulse";
        public const string PowerOnTime = "PowerManagement.PowerOnTime";
        public const string AutoPowerOff = "PowerManagement.AutoPowerOff";
        public const string RFOnMode = "PowerManagement.RFOnMode";
        /// <summary>
        /// The _Min and _Max suffixes belong to the key name itself, not to a nested group. They
        /// stay joined with an underscore rather than a dot.
        /// </summary>
        public const string RFOnTime_Min = "PowerManagement.RFOnTime_Min";
        public const string RFOnTime_Max = "PowerManagement.RFOnTime_Max";
        /// <summary>
        /// The string keeps the same Rf casing as the field name, unlike the RFOn keys above. A
        /// lookup that compares keys ordinally needs exactly this case.
        /// </summary>
        public const string RfOffTime = "PowerManagement.RfOffTime";
    }



    /// <summary>
    /// Holds only the Linux group, whose four keys each name a network service.
    /// </summary>
    public struct SystemTools
    {
        public struct Linux
        {
            public const string Telnet = "SystemTools.Linux.Telnet";
            /// <summary>
            /// The lowercase ssh in both the field name and the string is the key as written; the
            /// other keys here start with a capital letter.
            /// </summary>
            public const string ssh = "SystemTools.Linux.ssh";
            public const string WebServer = "SystemTools.Linux.WebServer";
            public const string FTPServer = "SystemTools.Linux.FTPServer";
        }
    }

    /// <summary>
    /// Common keys come first, then driver selection, then HF protocol settings, then keys shared
    /// by UHF and HF, then UHF protocol settings. The same protocol names appear under Driver and
    /// under HF or UHF, so only the full path tells those keys apart.
    /// </summary>
    public struct Transponder
    {
        // common
        // ----------------------------------------------------------------------------
        public struct Anticollision
        {
            /// <summary>
            /// This Anticollision sits directly under Transponder. The Anticollision structs nested
            /// in the HF and UHF protocol groups are different types, and their keys carry the
            /// protocol segment.
            /// </summary>
            public const string Enable = "Transponder.Anticollision.Enable";
        }

        /// <summary>
        /// Holds Size plus four numbered items. The items are separate fields, so this struct gives
        /// no way to reach an ItemN key beyond Item4.
        /// </summary>
        public struct Blacklist
        {
            public const string Size = "Transponder.Blacklist.Size";
            public const string Item1 = "Transponder.Blacklist.Item1";
            public const string Item2 = "Transponder.Blacklist.Item2";
            public const string Item3 = "Transponder.Blacklist.Item3";
            public const string Item4 = "Transponder.Blacklist.Item4";
        }

        /// <summary>
        /// Enable_HF and Enable_UHF sit on Driver itself, while the HF and UHF structs here list
        /// per-protocol driver keys. These HF and UHF structs are not Transponder.HF and
        /// Transponder.UHF below.
        /// </summary>
        public struct Driver
        {
            public const string Enable_HF = "Transponder.Driver.Enable_HF";
            public const string Enable_UHF = "Transponder.Driver.Enable_UHF";

            /// <summary>
            /// Inside Driver, a bare HF means this struct, because the nearer nested type wins name
            /// lookup. Code elsewhere in Transponder that writes HF gets Transponder.HF.
            /// </summary>
            public struct HF
            {
                public const string Selector = "Transponder.Driver.HF.Selector";  // (bitfield)
                public const string Drivers = "Transponder.Driver.HF.Drivers";    // (bitfield)

                /// <summary>
                /// From here on, each protocol has its own key alongside the Drivers key. The field
                /// ISO_14443_TypeA is a single string and has no compile-time link to the
                /// ISO_14443.TypeA struct further down.
                /// </summary>
                public const string ICode1 = "Transponder.Driver.HF.ICode1";
                public const string Tagit_HF = "Transponder.Driver.HF.Tagit_HF";
                public const string TTF_Protocol = "Transponder.Driver.HF.TTF_Protocol";
                public const string ISO_15693 = "Transponder.Driver.HF.ISO_15693";
                public const string ISO_14443_TypeA = "Transponder.Driver.HF.ISO_14443_TypeA";
                public const string ISO_14443_TypeB = "Transponder.Driver.HF.ISO_14443_TypeB";
                public const string ICodeEPC = "Transponder.Driver.HF.ICodeEPC";
                public const string ICodeUID = "Transponder.Driver.HF.ICodeUID";
                /// <summary>
                /// An EPC_Class1Gen2 key also exists under Driver.UHF, and an EPC_Class1Gen2 struct
                /// under Transponder.HF. The three strings differ only in their middle segments.
                /// </summary>
                public const string EPC_Class1Gen2 = "Transponder.Driver.HF.EPC_Class1Gen2";
                public const string Jewel = "Transponder.Driver.HF.Jewel";
                public const string SR176 = "Transponder.Driver.HF.SR176";
                public const string SRIxx = "Transponder.Driver.HF.SRIxx";
                public const string Microchip_MCRF45x = "Transponder.Driver.HF.Microchip_MCRF45x";
                public const string Keyboard = "Transponder.Driver.HF.Keyboard";
                public const string ISO_18000_3M3 = "Transponder.Driver.HF.ISO_18000_3M3";
                public const string FeliCa = "Transponder.Driver.HF.FeliCa";

                /// <summary>
                /// Its Drivers key has the same field name as HF.Drivers above but a longer string,
                /// so the two keys never collide.
                /// </summary>
                public struct ISO_14443
                {
                    public const string Drivers = "Transponder.Driver.HF.ISO_14443.Drivers";    // (bitfield)

                    /// <summary>
                    /// Holds five keys for Type A card families; this driver group has no matching
                    /// TypeB struct.
                    /// </summary>
                    public struct TypeA
                    {
                        public const string MifareStandard = "Transponder.Driver.HF.ISO_14443.TypeA.MifareStandard";
                        public const string my_d_Proximity_SLE55Rxx = "Transponder.Driver.HF.ISO_14443.TypeA.my_d_Proximity_SLE55Rxx";
                        public const string MifareUltraLight = "Transponder.Driver.HF.ISO_14443.TypeA.MifareUltraLight";
                        public const string Part4 = "Transponder.Driver.HF.ISO_14443.TypeA.Part4";
                        public const string MifareTypeIdentificationProcedure = "Transponder.Driver.HF.ISO_14443.TypeA.MifareTypeIdentificationProcedure";
                    }
                }

                /// <summary>
                /// Fourteen numbered entries, No1 to No14, each a separate constant. Each string
                /// ends in the plain number, so the number in the field name and in the text must
                /// stay equal.
                /// </summary>
                public struct UserSequenced
                {
                    public const string No1 = "Transponder.Driver.HF.UserSequenced.No1";    // (bitfield)
                    public const string No2 = "Transponder.Driver.HF.UserSequenced.No2";    // (bitfield)
                    public const string No3 = "Transponder.Driver.HF.UserSequenced.No3";    // (bitfield)
                    public const string No4 = "Transponder.Driver.HF.UserSequenced.No4";    // (bitfield)
                    public const string No5 = "Transponder.Driver.HF.UserSequenced.No5";    // (bitfield)
                    public const string No6 = "Transponder.Driver.HF.UserSequenced.No6";    // (bitfield)
                    public const string No7 = "Transponder.Driver.HF.UserSequenced.No7";    // (bitfield)
                    public const string No8 = "Transponder.Driver.HF.UserSequenced.No8";    // (bitfield)
                    public const string No9 = "Transponder.Driver.HF.UserSequenced.No9";    // (bitfield)
                    public const string No10 = "Transponder.Driver.HF.UserSequenced.No10";  // (bitfield)
                    public const string No11 = "Transponder.Driver.HF.UserSequenced.No11";  // (bitfield)
                    public const string No12 = "Transponder.Driver.HF.UserSequenced.No12";  // (bitfield)
                    public const string No13 = "Transponder.Driver.HF.UserSequenced.No13";  // (bitfield)
                    public const string No14 = "Transponder.Driver.HF.UserSequenced.No14";  // (bitfield)
                }
            }

            /// <summary>
            /// Follows Driver.HF's layout, with a Drivers key plus one key for each of four
            /// protocols.
            /// </summary>
            public struct UHF
            {
                public const string Drivers = "Transponder.Driver.UHF.Drivers";    // (bitfield)

                public const string ISO_18000_6_B = "Transponder.Driver.UHF.ISO_18000_6_B";
                public const string EM4222_EM4444 = "Transponder.Driver.UHF.EM4222_EM4444";
                public const string EPC_Class1Gen1 = "Transponder.Driver.UHF.EPC_Class1Gen1";
                public const string EPC_Class1Gen2 = "Transponder.Driver.UHF.EPC_Class1Gen2";
            }
        }

        // HF
        // ----------------------------------------------------------------------------
        public struct HF
        {
            /// <summary>
            /// One struct per vendor name, so each key string carries the vendor segment after
            /// CustomerCommandOptions.
            /// </summary>
            public struct CustomerCommandOptions
            {
                public struct EM_Microelectronic
                {
                    public const string StorageQuiet = "Transponder.HF.CustomerCommandOptions.EM_Microelectronic.StorageQuiet";
                }

                /// <summary>
                /// Fujitsu has four keys, split into fast and MB89R117 pairs. Each string repeats
                /// the full vendor path.
                /// </summary>
                public struct Fujitsu
                {
                    public const string FastInventory = "Transponder.HF.CustomerCommandOptions.Fujitsu.FastInventory";
                    public const string FastCommands = "Transponder.HF.CustomerCommandOptions.Fujitsu.FastCommands";
                    public const string MB89R117_Inventory = "Transponder.HF.CustomerCommandOptions.Fujitsu.MB89R117_Inventory";
                    public const string MB89R117_Commands = "Transponder.HF.CustomerCommandOptions.Fujitsu.MB89R117_Commands";
                }

                public struct Infineon
                {
                    public const string ReadWrite_Commands = "Transponder.HF.CustomerCommandOptions.Infineon.ReadWrite_Commands";
                }

                /// <summary>
                /// All six keys share the NXP prefix, including Disable, so a new key here needs
                /// that same prefix in its text.
                /// </summary>
                public struct NXP
                {
                    public const string Disable = "Transponder.HF.CustomerCommandOptions.NXP.Disable";
                    public const string FastReturnLink = "Transponder.HF.CustomerCommandOptions.NXP.FastReturnLink";
                    public const string Inventory = "Transponder.HF.CustomerCommandOptions.NXP.Inventory";
                    public const string InventoryReadPage = "Transponder.HF.CustomerCommandOptions.NXP.InventoryReadPage";
                    public const string InventoryReadBlock = "Transponder.HF.CustomerCommandOptions.NXP.InventoryReadBlock";
                    public const string LongRangeCommand = "Transponder.HF.CustomerCommandOptions.NXP.LongRangeCommand";
                }

                public struct STMicroelectronics
                {
                    public const string InitiateInventory = "Transponder.HF.CustomerCommandOptions.STMicroelectronics.InitiateInventory";
                    public const string FastCommands = "Transponder.HF.CustomerCommandOptions.STMicroelectronics.FastCommands";
                }

                /// <summary>
                /// Holds two keys under the Texas_Instruments segment, with the underscore kept in
                /// the key text just as in the struct name.
                /// </summary>
                public struct Texas_Instruments
                {
                    public const string InventoryReadBlock = "Transponder.HF.CustomerCommandOptions.Texas_Instruments.InventoryReadBlock";
                    public const string FastSID = "Transponder.HF.CustomerCommandOptions.Texas_Instruments.FastSID";
                }
            }

            /// <summary>
            /// Has only a Session key under Anticollision. The UHF EPC_Class1Gen2 group below has
            /// its own Session key, with a UHF segment in its string.
            /// </summary>
            public struct EPC_Class1Gen2
            {
                public struct Anticollision
                {
                    public const string Session = "Transponder.HF.EPC_Class1Gen2.Anticollision.Session";
                }
            }

            /// <summary>
            /// Groups ICode1 settings into Anticollision with three timeslot keys, LinkRate,
            /// Miscellaneous and SelectionMask.
            /// </summary>
            public struct ICode1
            {
                public struct Anticollision
                {
                    /// <summary>
                    /// Maximal is listed before Minimal here, the reverse of the ICodeUID_ICodeEPC
                    /// group below. Field order has no effect on the key strings.
                    /// </summary>
                    public const string MaximalTimeslots = "Transponder.HF.ICode1.Anticollision.MaximalTimeslots";
                    public const string MinimalTimeslots = "Transponder.HF.ICode1.Anticollision.MinimalTimeslots";
                    public const string Timeslots = "Transponder.HF.ICode1.Anticollision.Timeslots";
                }

                public struct LinkRate
                {
                    public const string FastMode = "Transponder.HF.ICode1.LinkRate.FastMode";
                }

                public struct Miscellaneous
                {
                    public const string MemoryMapping = "Transponder.HF.ICode1.Miscellaneous.MemoryMapping";
                    public const string EASLevel = "Transponder.HF.ICode1.Miscellaneous.EASLevel";   // (signed)
                }

                public struct SelectionMask
                {
                    public const string FamilyCode = "Transponder.HF.ICode1.SelectionMask.FamilyCode";
                    public const string ApplicationIdentifier = "Transponder.HF.ICode1.SelectionMask.ApplicationIdentifier";
                }
            }

            /// <summary>
            /// One struct covers both ICode UID and ICode EPC, which appear as two separate driver
            /// keys under Driver.HF. The settings they share live here under the combined name.
            /// </summary>
            public struct ICodeUID_ICodeEPC
            {
                public struct Anticollision
                {
                    public const string MinimalTimeslots = "Transponder.HF.ICodeUID_ICodeEPC.Anticollision.MinimalTimeslots";
                    public const string MaximalTimeslots = "Transponder.HF.ICodeUID_ICodeEPC.Anticollision.MaximalTimeslots";
                }

                public struct SelectionMask
                {
                    public const string MaskLength = "Transponder.HF.ICodeUID_ICodeEPC.SelectionMask.MaskLength";
                    public const string Mask = "Transponder.HF.ICodeUID_ICodeEPC.SelectionMask.Mask";
                }
            }

            /// <summary>
            /// Transponder.HF.ISO_14443 holds protocol settings, whereas Driver.HF.ISO_14443 holds
            /// driver keys. Both spell ISO_14443, but their strings differ by the Driver segment.
            /// </summary>
            public struct ISO_14443
            {
                public struct Bitrate
                {
                    public const string Transmit = "Transponder.HF.ISO_14443.Bitrate.Transmit";
                    public const string Receive = "Transponder.HF.ISO_14443.Bitrate.Receive";
                }

                public struct Miscellaneous
                {
                    public const string StartupTime = "Transponder.HF.ISO_14443.Miscellaneous.StartupTime";
                }

                /// <summary>
                /// Part4 has its own Miscellaneous group, so its keys stay distinct from
                /// ISO_14443.Miscellaneous.StartupTime above even though both structs share the
                /// name.
                /// </summary>
                public struct Part4
                {
                    public struct Miscellaneous
                    {
                        public const string PowerLevelCheck = "Transponder.HF.ISO_14443.Part4.Miscellaneous.PowerLevelCheck";
                        public const string ErrorRetry = "Transponder.HF.ISO_14443.Part4.Miscellaneous.ErrorRetry";
                    }
                }

                public struct TypeA
                {
                    public const string OptionalInventoryInfo = "Transponder.HF.ISO_14443.TypeA.OptionalInventoryInfo";
                    public const string UID_Order = "Transponder.HF.ISO_14443.TypeA.UID_Order";
                }

                /// <summary>
                /// Type B nests its keys in Miscellaneous and SelectionMask groups, while TypeA
                /// above keeps its two keys directly.
                /// </summary>
                public struct TypeB
                {
                    public struct Miscellaneous
                    {
                        public const string BitrateSelect = "Transponder.HF.ISO_14443.TypeB.Miscellaneous.BitrateSelect";
                    }

                    public struct SelectionMask
                    {
                        public const string AFI = "Transponder.HF.ISO_14443.TypeB.SelectionMask.AFI";
                    }
                }
            }

            /// <summary>
            /// Groups ISO 15693 settings as Anticollision, LinkRate, Miscellaneous with a nested
            /// ReadOption group, and SelectionMask.
            /// </summary>
            public struct ISO_15693
            {
                public struct Anticollision
                {
                    public const string NoOfTimeslots = "Transponder.HF.ISO_15693.Anticollision.NoOfTimeslots";
                }

                public struct LinkRate
                {
                    public const string DataCoding = "Transponder.HF.ISO_15693.LinkRate.DataCoding";
                    public const string DataRate = "Transponder.HF.ISO_15693.LinkRate.DataRate";
                }

                public struct Miscellaneous
                {
                    public const string WriteOption = "Transponder.HF.ISO_15693.Miscellaneous.WriteOption";
                    public const string CommandBreak = "Transponder.HF.ISO_15693.Miscellaneous.CommandBreak";
                    public const string Modulation = "Transponder.HF.ISO_15693.Miscellaneous.Modulation";

                    /// <summary>
                    /// Nested one level deeper than the other Miscellaneous keys, so its strings
                    /// carry both the Miscellaneous and the ReadOption segments.
                    /// </summary>
                    public struct ReadOption
                    {
                        public const string ReadMode = "Transponder.HF.ISO_15693.Miscellaneous.ReadOption.ReadMode";
                        public const string BlockSizeSelection = "Transponder.HF.ISO_15693.Miscellaneous.ReadOption.BlockSizeSelection";
                        public const string BlockSize = "Transponder.HF.ISO_15693.Miscellaneous.ReadOption.BlockSize";
                    }
                }

                /// <summary>
                /// Enable_AFI plus four numbered entries, AFI1 to AFI4, each a separate key.
                /// </summary>
                public struct SelectionMask
                {
                    public const string Enable_AFI = "Transponder.HF.ISO_15693.SelectionMask.Enable_AFI";
                    public const string AFI1 = "Transponder.HF.ISO_15693.SelectionMask.AFI1";
                    public const string AFI2 = "Transponder.HF.ISO_15693.SelectionMask.AFI2";
                    public const string AFI3 = "Transponder.HF.ISO_15693.SelectionMask.AFI3";
                    public const string AFI4 = "Transponder.HF.ISO_15693.SelectionMask.AFI4";
                }
            }

            /// <summary>
            /// Defines a single numbered selection mask, No1, with five keys; the UHF
            /// EPC_Class1Gen2 group below defines three masks.
            /// </summary>
            public struct ISO_18000_3M3
            {
                public struct Anticollision
                {
                    public const string Session = "Transponder.HF.ISO_18000_3M3.Anticollision.Session";
                }

                public struct SelectionMask
                {
                    public struct No1
                    {
                        /// <summary>
                        /// Named Bank here but BankNo in the UHF EPC_Class1Gen2 masks. The strings
                        /// follow the field names, so code shared between the two groups must pick
                        /// the right name.
                        /// </summary>
                        public const string Bank = "Transponder.HF.ISO_18000_3M3.SelectionMask.No1.Bank";
                        public const string MaskLength = "Transponder.HF.ISO_18000_3M3.SelectionMask.No1.MaskLength";
                        public const string FirstBit = "Transponder.HF.ISO_18000_3M3.SelectionMask.No1.FirstBit";
                        public const string Mask = "Transponder.HF.ISO_18000_3M3.SelectionMask.No1.Mask";
                        public const string Operation = "Transponder.HF.ISO_18000_3M3.SelectionMask.No1.Operation";
                    }
                }
            }
        }


        // public structures for UHF and HF
        // ------------------------------------------------------------------------
        public struct Miscellaneous
        {
            /// <summary>
            /// Sits directly under Transponder, apart from the many protocol-level Miscellaneous
            /// structs, so its keys have only the Transponder and Miscellaneous segments.
            /// </summary>
            public const string IdentifierInterpretationMode = "Transponder.Miscellaneous.IdentifierInterpretationMode";
            public const string TIDLength = "Transponder.Miscellaneous.TIDLength"; // (signed)
        }

        // public structures for UHF and HF
        // ------------------------------------------------------------------------
        public struct PersistenceReset
        {
            /// <summary>
            /// Mode and Time apply at group level, while the Antenna structs below give one
            /// PersistenceResetTime key per antenna.
            /// </summary>
            public const string Mode = "Transponder.PersistenceReset.Mode";
            public const string Time = "Transponder.PersistenceReset.Time";

            /// <summary>
            /// Covers four antennas, No1 to No4. Each key repeats PersistenceReset, once in the
            /// group path and once in the field name.
            /// </summary>
            public struct Antenna
            {
                public struct No1
                {
                    public const string PersistenceResetTime = "Transponder.PersistenceReset.Antenna.No1.PersistenceResetTime";
                }
                public struct No2
                {
                    public const string PersistenceResetTime = "Transponder.PersistenceReset.Antenna.No2.PersistenceResetTime";
                }
                public struct No3
                {
                    public const string PersistenceResetTime = "Transponder.PersistenceReset.Antenna.No3.PersistenceResetTime";
                }
                public struct No4
                {
                    public const string PersistenceResetTime = "Transponder.PersistenceReset.Antenna.No4.PersistenceResetTime";
                }
            }
        }


        // UHF
        // ----------------------------------------------------------------------------
        public struct UHF
        {
            public struct EPC_Class1Gen1
            {
                public struct LinkRate
                {
                    public const string ReturnLinkBitrate = "Transponder.UHF.EPC_Class1Gen1.LinkRate.ReturnLinkBitrate";
                    /// <summary>
                    /// UidLength sits inside LinkRate, so its string carries the LinkRate segment.
                    /// Moving the field to another group would mean changing its text to match.
                    /// </summary>
                    public const string UidLength = "Transponder.UHF.EPC_Class1Gen1.LinkRate.UidLength";  // (signed)
                }

                public struct SelectionMask
                {
                    public const string MaskLength = "Transponder.UHF.EPC_Class1Gen1.SelectionMask.MaskLength";  // (signed)
                    public const string FirstBit = "Transponder.UHF.EPC_Class1Gen1.SelectionMask.FirstBit";      // (signed)
                    public const string Mask = "Transponder.UHF.EPC_Class1Gen1.SelectionMask.Mask";
                }
            }


            /// <summary>
            /// Holds two direct keys, an Anticollision group, a Miscellaneous group and three
            /// numbered selection masks.
            /// </summary>
            public struct EPC_Class1Gen2
            {
                // common
                public const string TagAuthent = "Transponder.UHF.EPC_Class1Gen2.TagAuthent";
                /// <summary>
                /// TagAuthent above and Miscellaneous.TagAuthent below share a field name but are
                /// two different keys; the one in Miscellaneous carries the Miscellaneous segment.
                /// </summary>
                public const string Enable_AutoSet = "Transponder.UHF.EPC_Class1Gen2.Enable_AutoSet";

                public struct Anticollision
                {
                    /// <summary>
                    /// The field name repeats Anticollision, so the string contains that word
                    /// twice, once as the group and once in the name.
                    /// </summary>
                    public const string AnticollisionStartValue = "Transponder.UHF.EPC_Class1Gen2.Anticollision.AnticollisionStartValue";   // (signed)
                    public const string Session = "Transponder.UHF.EPC_Class1Gen2.Anticollision.Session";
                }

                public struct Miscellaneous
                {
                    public const string WriteOption = "Transponder.UHF.EPC_Class1Gen2.Miscellaneous.WriteOption";
                    public const string TagAuthent = "Transponder.UHF.EPC_Class1Gen2.Miscellaneous.TagAuthent";  // (string)
                }

                /// <summary>
                /// Defines three masks, No1 to No3, with the same fields, except that No1 has no
                /// Logic key while No2 and No3 do.
                /// </summary>
                public struct SelectionMask
                {
                    public struct No1
                    {
                        public const string BankNo = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No1.BankNo";
                        public const string MaskLength = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No1.MaskLength";  // (signed)
                        public const string FirstBit = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No1.FirstBit";      // (signed)
                        public const string Mask = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No1.Mask";
                        public const string Negation = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No1.Negation";
                        /// <summary>
                        /// Each mask has its own truncation key, and the keys differ only in the
                        /// mask number segment.
                        /// </summary>
                        public const string Enable_EPCTruncation = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No1.Enable_EPCTruncation";
                    }
                    public struct No2
                    {
                        public const string BankNo = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No2.BankNo";
                        public const string MaskLength = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No2.MaskLength";  // (signed)
                        public const string FirstBit = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No2.FirstBit";      // (signed)
                        public const string Mask = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No2.Mask";
                        public const string Negation = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No2.Negation";
                        public const string Logic = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No2.Logic";
                        public const string Enable_EPCTruncation = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No2.Enable_EPCTruncation";
                    }
                    public struct No3
                    {
                        public const string BankNo = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No3.BankNo";
                        public const string MaskLength = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No3.MaskLength";  // (signed)
                        public const string FirstBit = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No3.FirstBit";      // (signed)
                        public const string Mask = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No3.Mask";
                        public const string Negation = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No3.Negation";
                        public const string Logic = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No3.Logic";
                        public const string Enable_EPCTruncation = "Transponder.UHF.EPC_Class1Gen2.SelectionMask.No3.Enable_EPCTruncation";
                    }
                }
            }

            /// <summary>
            /// Its selection mask gives its start in FirstByte rather than FirstBit as in the EPC
            /// groups, and it has a single unnumbered mask.
            /// </summary>
            public struct ISO_18000_6_B
            {
                public struct LinkRate
                {
                    public const string ReturnLinkBitrate = "Transponder.UHF.ISO_18000_6_B.LinkRate.ReturnLinkBitrate";
                    public const string ForwardLinkModulation = "Transponder.UHF.ISO_18000_6_B.LinkRate.ForwardLinkModulation";
                    public const string ForwardLinkBitrate = "Transponder.UHF.ISO_18000_6_B.LinkRate.ForwardLinkBitrate";
                }

                public struct SelectionMask
                {
                    public const string MaskLength = "Transponder.UHF.ISO_18000_6_B.SelectionMask.MaskLength";   // (signed)
                    /// <summary>
                    /// FirstByte differs in both name and string from the FirstBit keys of the EPC
                    /// masks. Code that builds mask settings for several protocols must use the
                    /// right one for each group.
                    /// </summary>
                    public const string FirstByte = "Transponder.UHF.ISO_18000_6_B.SelectionMask.FirstByte";     // (signed)
                    public const string Operation = "Transponder.UHF.ISO_18000_6_B.SelectionMask.Operation";
                    public const string Mask = "Transponder.UHF.ISO_18000_6_B.SelectionMask.Mask";
                }
            }
        }
    }
}
