/*
 * Maps each reader operating-mode parameter to a fixed dotted text key, so callers can name a
 * setting through nested types instead of typing the string. Every key is the root word
 * OperatingMode followed by the chain of struct names down to the constant, joined by dots. The
 * file holds no methods, no state and no call order; it only supplies strings that other code
 * passes when reading or writing reader parameters. Because each member is a const, the compiler
 * copies the value into every calling assembly, so changing a string means rebuilding those
 * callers as well.
 */
namespace NORTAVIO.ReaderConfig
{ 
	/// <summary>
	/// Root of the key tree. Every constant below starts with "OperatingMode.", so a key built by
	/// hand without that prefix addresses nothing in this catalogue. The structs hold only
	/// constants and carry no instance data, so they act purely as scopes and are never meant to be
	/// created.
	/// </summary>
	public struct OperatingMode
	{
		/// <summary>
		/// Top-level keys with a single segment after the root. For example, Mode resolves to
		/// "OperatingMode.Mode", which is a different string from "OperatingMode.AccessMode.Mode"
		/// or "OperatingMode.ScanMode.Mode", even though all three members are called Mode.
		/// </summary>
		public const string Mode = "OperatingMode.Mode"; 		
		public const string EMVco = "OperatingMode.EMVco"; 
		public const string EMV = "OperatingMode.EMV"; 
		public const string PowerOnMode = "OperatingMode.PowerOnMode"; 
	
		/// <summary>
		/// Subtree whose keys all begin "OperatingMode.AccessMode.". Its Mode shares a member name
		/// with OperatingMode.Mode but not a string, so code inside a nested scope must qualify the
		/// name carefully, or the nearer Mode wins by C# lookup rules and a different parameter is
		/// addressed.
		/// </summary>
		public struct AccessMode
		{ 
			public const string Mode = "OperatingMode.AccessMode.Mode";
			public const string Disable_TeachIn = "OperatingMode.AccessMode.Disable_TeachIn";  
		
			/// <summary>
			/// Two keys, for example RequestTimeout gives
			/// "OperatingMode.AccessMode.AccessControl.RequestTimeout". No unit or range is
			/// attached here; any value written under this key is taken as the caller supplies it.
			/// </summary>
			public struct AccessControl
			{ 
				public const string OnlineRequest = "OperatingMode.AccessMode.AccessControl.OnlineRequest";
				public const string RequestTimeout = "OperatingMode.AccessMode.AccessControl.RequestTimeout";  
			}
			/// <summary>
			/// Mode here gives "OperatingMode.AccessMode.Antipassback.Mode", a fourth distinct Mode
			/// key within the same root, so the struct path is what tells them apart.
			/// </summary>
			public struct Antipassback
			{ 
				public const string Mode = "OperatingMode.AccessMode.Antipassback.Mode";
				public const string TimeOfDayForLockClearing = "OperatingMode.AccessMode.Antipassback.TimeOfDayForLockClearing";  
			}
			/// <summary>
			/// The access-mode selector offers only UID and Data keys, while the selectors of the
			/// other modes carry a Selector key and many more items, so code that loops over
			/// selector names per mode cannot assume a shared set.
			/// </summary>
			public struct DataSelector
			{ 
				public const string UID = "OperatingMode.AccessMode.DataSelector.UID";
				public const string Data = "OperatingMode.AccessMode.DataSelector.Data";  
			}
			/// <summary>
			/// Names where the read data comes from. The block pair (FirstDataBlock,
			/// NoOfDataBlocks) and the byte pair (FirstByte, NoOfBytes) are separate keys; nothing
			/// in this file links them or checks that a byte range fits inside the block range.
			/// </summary>
			public struct DataSource
			{ 
				public const string BankNo = "OperatingMode.AccessMode.DataSource.BankNo";
				public const string FirstDataBlock = "OperatingMode.AccessMode.DataSource.FirstDataBlock";
				public const string NoOfDataBlocks = "OperatingMode.AccessMode.DataSource.NoOfDataBlocks";
				public const string ByteOrderOfData = "OperatingMode.AccessMode.DataSource.ByteOrderOfData";
				public const string FirstByte = "OperatingMode.AccessMode.DataSource.FirstByte";
				public const string NoOfBytes = "OperatingMode.AccessMode.DataSource.NoOfBytes";   			
		
				/// <summary>
				/// Card-type keys nested under DataSource. AppID appears in several sibling structs
				/// below, and each yields its own string because the struct path is part of the
				/// key, so picking the wrong sibling quietly addresses another parameter rather
				/// than failing.
				/// </summary>
				public struct Mifare 
				{
					public struct Classic 
					{
						public const string AppID = "OperatingMode.AccessMode.DataSource.Mifare.Classic.AppID";
						public const string KeyAddress = "OperatingMode.AccessMode.DataSource.Mifare.Classic.KeyAddress";
						public const string KeyType = "OperatingMode.AccessMode.DataSource.Mifare.Classic.KeyType";			
					}
					/// <summary>
					/// Nine keys for a file-based card type. Enable_Authentication here keeps the
					/// underscore spelling; the ScanMode counterpart is spelt EnableAuthentication,
					/// so the two strings are not interchangeable.
					/// </summary>
					public struct DESFire
					{
						public const string Enable_Authentication = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.Enable_Authentication";
						public const string AppID = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.AppID";
						public const string KeyNumber = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.KeyNumber";
						public const string ReaderKeyIndex = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.ReaderKeyIndex";
						public const string FileType = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.FileType";
						public const string FileNumber = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.FileNumber";
						public const string FileCommSettings = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.FileCommSettings";
						public const string FileOffset = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.FileOffset";
						public const string FileLength = "OperatingMode.AccessMode.DataSource.Mifare.DESFire.FileLength";	
					}
					
					/// <summary>
					/// Two security-level structs with unequal shapes: SecurityLevel1 has only
					/// Enable_Authentication and ReaderKeyIndex, while SecurityLevel3 adds key
					/// type, read command, block, Ext, AppID and a byte range.
					/// </summary>
					public struct Plus
					{
						public struct SecurityLevel1
						{
							public const string Enable_Authentication = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel1.Enable_Authentication";
							public const string ReaderKeyIndex = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel1.ReaderKeyIndex";				
						}
						/// <summary>
						/// FirstByte and NoOfBytes here give
						/// "OperatingMode.AccessMode.DataSource.&lt;card&gt;.Plus.SecurityLevel3.FirstByte"
						/// style keys, distinct from the plain DataSource.FirstByte key two levels
						/// up, so the same member name again points at a different setting.
						/// </summary>
						public struct SecurityLevel3
						{
							public const string Enable_Authentication = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.Enable_Authentication";
							public const string KeyType = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.KeyType";
							public const string ReaderKeyIndex = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.ReaderKeyIndex";
							public const string ReadCommand = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.ReadCommand";
							public const string BlockNumber = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.BlockNumber";
							public const string Ext = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.Ext";
							public const string AppID = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.AppID";
							public const string FirstByte = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.FirstByte";
							public const string NoOfBytes = "OperatingMode.AccessMode.DataSource.Mifare.Plus.SecurityLevel3.NoOfBytes";								
						}
					}
					
					/// <summary>
					/// Only Enable_Authentication and KeyAddress exist for this card type in
					/// AccessMode; the ScanMode subtree names its sibling struct UltralightC
					/// instead, so keys differ in that segment too.
					/// </summary>
					public struct Ultralight
					{
						public const string Enable_Authentication = "OperatingMode.AccessMode.DataSource.Mifare.Ultralight.Enable_Authentication";
						public const string KeyAddress = "OperatingMode.AccessMode.DataSource.Mifare.Ultralight.KeyAddress";			
					}
				}

				/// <summary>
				/// Deepest path in this subtree. ByteOrderOfData here is separate from
				/// DataSource.ByteOrderOfData above; the Part4 key resolves to
				/// "OperatingMode.AccessMode.DataSource.Miscellaneous.ISO_14443.Part4.ByteOrderOfData".
				/// </summary>
				public struct Miscellaneous
				{
					public struct ISO_14443
					{
						public struct Part4
						{
							public const string ByteOrderOfData = "OperatingMode.AccessMode.DataSource.Miscellaneous.ISO_14443.Part4.ByteOrderOfData";								
						}
					}
				}
			}
			
			/// <summary>
			/// Filter keys: one valid-time key and four event switches. The same
			/// TransponderValidTime member name recurs in every mode's Filter, each with its own
			/// mode segment in the string.
			/// </summary>
			public struct Filter
			{ 
				public const string TransponderValidTime = "OperatingMode.AccessMode.Filter.TransponderValidTime";
				public const string Enable_EventNotification = "OperatingMode.AccessMode.Filter.Enable_EventNotification";
				public const string Enable_AccessEvent = "OperatingMode.AccessMode.Filter.Enable_AccessEvent";
				public const string Enable_InputEvent = "OperatingMode.AccessMode.Filter.Enable_InputEvent";
				public const string Enable_AlarmEvent = "OperatingMode.AccessMode.Filter.Enable_AlarmEvent";  
			}
			
			/// <summary>
			/// Groups what is sent (DataLayout), where it is sent (Destination) and how the link is
			/// held open (KeepAlive); each group is a separate struct, so each contributes its own
			/// segment to the key.
			/// </summary>
			public struct Transmission
			{ 
				public struct DataLayout 
				{
					public const string IDD = "OperatingMode.AccessMode.Transmission.DataLayout.IDD";
					public const string TimeStamp = "OperatingMode.AccessMode.Transmission.DataLayout.TimeStamp";
					public const string Status = "OperatingMode.AccessMode.Transmission.DataLayout.Status";
					public const string Input = "OperatingMode.AccessMode.Transmission.DataLayout.Input";
					public const string AntennaNo = "OperatingMode.AccessMode.Transmission.DataLayout.AntennaNo";				
				}

				/// <summary>
				/// PortNumber and ConnectionHoldTime sit at the Destination level while the address
				/// sits one level deeper, for example
				/// "OperatingMode.AccessMode.Transmission.Destination.IPv4.IPAddress".
				/// </summary>
				public struct Destination
				{
					public const string PortNumber = "OperatingMode.AccessMode.Transmission.Destination.PortNumber";
					public const string ConnectionHoldTime = "OperatingMode.AccessMode.Transmission.Destination.ConnectionHoldTime";
					
					public struct IPv4 
					{
						public const string IPAddress = "OperatingMode.AccessMode.Transmission.Destination.IPv4.IPAddress";
					}						
				}				 
				/// <summary>
				/// Same two member names as NotificationMode.Transmission.KeepAlive; only the mode
				/// segment separates "OperatingMode.AccessMode.Transmission.KeepAlive.Enable" from
				/// its notification counterpart.
				/// </summary>
				public struct KeepAlive
				{
					public const string Enable = "OperatingMode.AccessMode.Transmission.KeepAlive.Enable";
					public const string IntervalTime = "OperatingMode.AccessMode.Transmission.KeepAlive.IntervalTime";
				}		
			}
			
			/// <summary>
			/// Enable_UnlimitTransponderValidTime lives under Trigger, not Filter, even though
			/// Filter holds TransponderValidTime; code that sets both must use two different struct
			/// paths.
			/// </summary>
			public struct Trigger
			{ 
				public const string Enable = "OperatingMode.AccessMode.Trigger.Enable";
				public const string Condition = "OperatingMode.AccessMode.Trigger.Condition";
				public const string Enable_UnlimitTransponderValidTime = "OperatingMode.AccessMode.Trigger.Enable_UnlimitTransponderValidTime";
			
				public struct Source
				{
					/// <summary>
					/// AntennaAssignment is a key on the Input level itself, which no other mode's
					/// Input struct has; this mode also stops at two numbered inputs.
					/// </summary>
					public struct Input 
					{
						public const string AntennaAssignment = "OperatingMode.AccessMode.Trigger.Source.Input.AntennaAssignment";
						
						/// <summary>
						/// Each numbered input struct repeats TriggerUse and HoldTime, and its name
						/// becomes the NoN segment, so No1.HoldTime gives
						/// "OperatingMode.AccessMode.Trigger.Source.Input.No1.HoldTime" and
						/// No2.HoldTime differs only in that segment.
						/// </summary>
						public struct No1 
						{
							public const string TriggerUse = "OperatingMode.AccessMode.Trigger.Source.Input.No1.TriggerUse";
							public const string HoldTime = "OperatingMode.AccessMode.Trigger.Source.Input.No1.HoldTime";
						}
						public struct No2 
						{
							public const string TriggerUse = "OperatingMode.AccessMode.Trigger.Source.Input.No2.TriggerUse";
							public const string HoldTime = "OperatingMode.AccessMode.Trigger.Source.Input.No2.HoldTime";
						}							
					}
				}
			}
		}
		
		/// <summary>
		/// Subtree for automatic reading; its segment is the plural "AutoReadModes". It has no
		/// Transmission or Alarm struct, unlike the buffered, notification and scan subtrees.
		/// </summary>
		public struct AutoReadModes
		{ 
		
			/// <summary>
			/// Single key, "OperatingMode.AutoReadModes.DataBuffer.BatchMode".
			/// </summary>
			public struct DataBuffer
			{ 
				public const string BatchMode = "OperatingMode.AutoReadModes.DataBuffer.BatchMode";
			}
			
			/// <summary>
			/// Selector plus one key per selectable item. The memory items here are named
			/// DataTidMem, DataEpcMem and DataUserMem, while other modes use a single Data key, so
			/// per-mode code must list them separately.
			/// </summary>
			public struct DataSelector
			{ 
				public const string Selector = "OperatingMode.AutoReadModes.DataSelector.Selector";
				public const string Date = "OperatingMode.AutoReadModes.DataSelector.Date";
				public const string Time = "OperatingMode.AutoReadModes.DataSelector.Time";
				public const string IDD = "OperatingMode.AutoReadModes.DataSelector.IDD";
				public const string DataTidMem = "OperatingMode.AutoReadModes.DataSelector.DataTidMem";
				public const string DataEpcMem = "OperatingMode.AutoReadModes.DataSelector.DataEpcMem";
				public const string DataUserMem = "OperatingMode.AutoReadModes.DataSelector.DataUserMem";
				public const string AFI = "OperatingMode.AutoReadModes.DataSelector.AFI";
				public const string Antenna = "OperatingMode.AutoReadModes.DataSelector.Antenna";
				public const string AntennaPool = "OperatingMode.AutoReadModes.DataSelector.AntennaPool";
				public const string InputEvents = "OperatingMode.AutoReadModes.DataSelector.InputEvents";
				public const string Direction = "OperatingMode.AutoReadModes.DataSelector.Direction";
				public const string Signals = "OperatingMode.AutoReadModes.DataSelector.Signals";
				public const string ReaderID = "OperatingMode.AutoReadModes.DataSelector.ReaderID";								
			
				/// <summary>
				/// Mode keys nested under DataSelector produce strings ending
				/// "DataSelector.Mode.X", which never collide with the Trigger.Mode key of this
				/// same subtree.
				/// </summary>
				public struct Mode
				{ 
					public const string ReadCompleteTidBank = "OperatingMode.AutoReadModes.DataSelector.Mode.ReadCompleteTidBank";
					public const string ReadCompleteEpcBank = "OperatingMode.AutoReadModes.DataSelector.Mode.ReadCompleteEpcBank";
					public const string ReadCompleteUserBank = "OperatingMode.AutoReadModes.DataSelector.Mode.ReadCompleteUserBank";
					public const string ByteOrderUserBank = "OperatingMode.AutoReadModes.DataSelector.Mode.ByteOrderUserBank";
					public const string EAS_Alarm = "OperatingMode.AutoReadModes.DataSelector.Mode.EAS_Alarm";
					public const string ActionOnEpc = "OperatingMode.AutoReadModes.DataSelector.Mode.ActionOnEpc";
				}
			}
			
			/// <summary>
			/// Engine sits at the DataSource level while each bank struct carries a block range;
			/// for example EpcBank.NoOfDataBlocks gives
			/// "OperatingMode.AutoReadModes.DataSource.EpcBank.NoOfDataBlocks". The ScanMode bank
			/// structs use byte ranges instead.
			/// </summary>
			public struct DataSource
			{ 
				public const string Engine = "OperatingMode.AutoReadModes.DataSource.Engine";
				
				public struct EpcBank
				{
					public const string FirstDataBlock = "OperatingMode.AutoReadModes.DataSource.EpcBank.FirstDataBlock";
					public const string NoOfDataBlocks = "OperatingMode.AutoReadModes.DataSource.EpcBank.NoOfDataBlocks";	
				}
				public struct TidBank
				{
					public const string FirstDataBlock = "OperatingMode.AutoReadModes.DataSource.TidBank.FirstDataBlock";
					public const string NoOfDataBlocks = "OperatingMode.AutoReadModes.DataSource.TidBank.NoOfDataBlocks";	
				}
				public struct UserBank 
				{
					public const string FirstDataBlock = "OperatingMode.AutoReadModes.DataSource.UserBank.FirstDataBlock";
					public const string NoOfDataBlocks = "OperatingMode.AutoReadModes.DataSource.UserBank.NoOfDataBlocks";	
				}
			}
			
			/// <summary>
			/// Input event switches run from Input1 to Input3, one for each numbered trigger input
			/// (No1 to No3) declared under Trigger in this subtree.
			/// </summary>
			public struct Filter
			{ 
				public const string TransponderValidTime = "OperatingMode.AutoReadModes.Filter.TransponderValidTime";
				public const string Enable_Input1Event = "OperatingMode.AutoReadModes.Filter.Enable_Input1Event";
				public const string Enable_Input2Event = "OperatingMode.AutoReadModes.Filter.Enable_Input2Event";
				public const string Enable_Input3Event = "OperatingMode.AutoReadModes.Filter.Enable_Input3Event";
				public const string Enable_TriggerEvent = "OperatingMode.AutoReadModes.Filter.Enable_TriggerEvent";
				public const string Enable_TimeoutEvent = "OperatingMode.AutoReadModes.Filter.Enable_TimeoutEvent";  
			}
			
			/// <summary>
			/// RfOffAfterRead is spelt with "Rf" here, while the buffered, notification and scan
			/// subtrees spell the member and string RFOffAfterRead; the strings therefore differ in
			/// letter case, and code that builds these keys from a shared pattern must keep each
			/// mode's spelling.
			/// </summary>
			public struct Trigger
			{ 
				public const string Enable = "OperatingMode.AutoReadModes.Trigger.Enable";
				public const string Mode = "OperatingMode.AutoReadModes.Trigger.Mode";
				public const string Condition = "OperatingMode.AutoReadModes.Trigger.Condition";
				public const string RfOffAfterRead = "OperatingMode.AutoReadModes.Trigger.RfOffAfterRead";
				public const string NoReadSignalization = "OperatingMode.AutoReadModes.Trigger.NoReadSignalization";
			
				public struct Source
				{
					/// <summary>
					/// Three numbered inputs in this mode, each with TriggerUse and HoldTime.
					/// </summary>
					public struct Input 
					{
						public struct No1 
						{
							public const string TriggerUse = "OperatingMode.AutoReadModes.Trigger.Source.Input.No1.TriggerUse";
							public const string HoldTime = "OperatingMode.AutoReadModes.Trigger.Source.Input.No1.HoldTime";
						}
						public struct No2 
						{
							public const string TriggerUse = "OperatingMode.AutoReadModes.Trigger.Source.Input.No2.TriggerUse";
							public const string HoldTime = "OperatingMode.AutoReadModes.Trigger.Source.Input.No2.HoldTime";
						}	
						public struct No3 
						{
							public const string TriggerUse = "OperatingMode.AutoReadModes.Trigger.Source.Input.No3.TriggerUse";
							public const string HoldTime = "OperatingMode.AutoReadModes.Trigger.Source.Input.No3.HoldTime";
						}							
					}
				}
			}
		}
		
		/// <summary>
		/// Subtree for buffered reading. Its shape closely matches NotificationMode (Alarm,
		/// DataSelector, DataSource, EAS, Filter, SeekFunction, Trigger), but every string carries
		/// the "BufferedReadMode" segment, so keys cannot be shared between the two.
		/// </summary>
		public struct BufferedReadMode
		{ 
		
			/// <summary>
			/// Method and the three Tag keys sit directly on Alarm, while Buzzer and LED each add
			/// SettlingMode and SettlingTime; for example LED.SettlingTime gives
			/// "OperatingMode.BufferedReadMode.Alarm.LED.SettlingTime".
			/// </summary>
			public struct Alarm
			{ 
				public const string Method = "OperatingMode.BufferedReadMode.Alarm.Method";
			
				public const string TagBank = "OperatingMode.BufferedReadMode.Alarm.TagBank";
				public const string TagAddress = "OperatingMode.BufferedReadMode.Alarm.TagAddress";
				public const string TagValue = "OperatingMode.BufferedReadMode.Alarm.TagValue";
			
				public struct Buzzer 
				{
					public const string SettlingMode = "OperatingMode.BufferedReadMode.Alarm.Buzzer.SettlingMode";
					public const string SettlingTime = "OperatingMode.BufferedReadMode.Alarm.Buzzer.SettlingTime";			
				}
				public struct LED 
				{
					public const string SettlingMode = "OperatingMode.BufferedReadMode.Alarm.LED.SettlingMode";
					public const string SettlingTime = "OperatingMode.BufferedReadMode.Alarm.LED.SettlingTime";			
				}
			}
		
		
			/// <summary>
			/// TagStatistic appears only in this selector. ExtensionFlag1 and ExtensionFlag2 are
			/// two separate keys that recur in the notification and scan selectors under their own
			/// mode segments.
			/// </summary>
			public struct DataSelector
			{ 
				public const string Selector = "OperatingMode.BufferedReadMode.DataSelector.Selector";
				public const string UID = "OperatingMode.BufferedReadMode.DataSelector.UID";
				public const string Data = "OperatingMode.BufferedReadMode.DataSelector.Data";
				public const string EAS = "OperatingMode.BufferedReadMode.DataSelector.EAS";
				public const string AntennaNo = "OperatingMode.BufferedReadMode.DataSelector.AntennaNo";
				public const string Time = "OperatingMode.BufferedReadMode.DataSelector.Time";
				public const string Date = "OperatingMode.BufferedReadMode.DataSelector.Date";
				public const string InputEvents = "OperatingMode.BufferedReadMode.DataSelector.InputEvents";
				public const string AFI = "OperatingMode.BufferedReadMode.DataSelector.AFI";
				public const string Direction = "OperatingMode.BufferedReadMode.DataSelector.Direction";
				public const string TagStatistic = "OperatingMode.BufferedReadMode.DataSelector.TagStatistic";
				public const string RSSI = "OperatingMode.BufferedReadMode.DataSelector.RSSI";
				public const string ExtensionFlag1 = "OperatingMode.BufferedReadMode.DataSelector.ExtensionFlag1";
				public const string ExtensionFlag2 = "OperatingMode.BufferedReadMode.DataSelector.ExtensionFlag2";							
			
				/// <summary>
				/// DataSelector.Mode.SeekFunction here is a separate key from the SeekFunction
				/// struct further down; the first ends "DataSelector.Mode.SeekFunction", the others
				/// begin "BufferedReadMode.SeekFunction.".
				/// </summary>
				public struct Mode
				{ 
					public const string Enable_AntennaPool = "OperatingMode.BufferedReadMode.DataSelector.Mode.Enable_AntennaPool";
					public const string ReadCompleteBank = "OperatingMode.BufferedReadMode.DataSelector.Mode.ReadCompleteBank";
					public const string SeekFunction = "OperatingMode.BufferedReadMode.DataSelector.Mode.SeekFunction";
					public const string ChangeAFI = "OperatingMode.BufferedReadMode.DataSelector.Mode.ChangeAFI";
					public const string ActionOnEPC = "OperatingMode.BufferedReadMode.DataSelector.Mode.ActionOnEPC";
					public const string ChangeEAS = "OperatingMode.BufferedReadMode.DataSelector.Mode.ChangeEAS";
				}
			}
			
			/// <summary>
			/// Block-based only: four keys with no byte range and no card-type structs, unlike the
			/// access and notification DataSource subtrees.
			/// </summary>
			public struct DataSource
			{ 
				public const string BankNo = "OperatingMode.BufferedReadMode.DataSource.BankNo";
				public const string FirstDataBlock = "OperatingMode.BufferedReadMode.DataSource.FirstDataBlock";
				public const string NoOfDataBlocks = "OperatingMode.BufferedReadMode.DataSource.NoOfDataBlocks";
				public const string ByteOrderOfData = "OperatingMode.BufferedReadMode.DataSource.ByteOrderOfData";
			}
			
			/// <summary>
			/// Two keys, for example "OperatingMode.BufferedReadMode.EAS.TagType".
			/// </summary>
			public struct EAS
			{ 
				public const string AlarmMode = "OperatingMode.BufferedReadMode.EAS.AlarmMode";
				public const string TagType = "OperatingMode.BufferedReadMode.EAS.TagType";
			}
			
			/// <summary>
			/// Five input event switches, Input1 to Input5, matching the five numbered trigger
			/// inputs of this subtree.
			/// </summary>
			public struct Filter
			{ 
				public const string TransponderValidTime = "OperatingMode.BufferedReadMode.Filter.TransponderValidTime";
				public const string Enable_Input1Event = "OperatingMode.BufferedReadMode.Filter.Enable_Input1Event";
				public const string Enable_Input2Event = "OperatingMode.BufferedReadMode.Filter.Enable_Input2Event";
				public const string Enable_Input3Event = "OperatingMode.BufferedReadMode.Filter.Enable_Input3Event";
				public const string Enable_Input4Event = "OperatingMode.BufferedReadMode.Filter.Enable_Input4Event";
				public const string Enable_Input5Event = "OperatingMode.BufferedReadMode.Filter.Enable_Input5Event";
				public const string Enable_TriggerEvent = "OperatingMode.BufferedReadMode.Filter.Enable_TriggerEvent";
				public const string Enable_TimeoutEvent = "OperatingMode.BufferedReadMode.Filter.Enable_TimeoutEvent";  
			}
			
			/// <summary>
			/// NoRfReset exists only in this Miscellaneous struct; the notification counterpart
			/// offers just Blacklist and DetectionSensitivity.
			/// </summary>
			public struct Miscellaneous
			{ 
				public const string NoRfReset = "OperatingMode.BufferedReadMode.Miscellaneous.NoRfReset";
				public const string Blacklist = "OperatingMode.BufferedReadMode.Miscellaneous.Blacklist";
				public const string DetectionSensitivity = "OperatingMode.BufferedReadMode.Miscellaneous.DetectionSensitivity";
			}
				
				

			/// <summary>
			/// Mask keys plus replacement values and a password switch. The Password constant holds
			/// only the parameter name string; the value itself is supplied by whatever caller
			/// writes this key.
			/// </summary>
			public struct SeekFunction
			{ 
				public const string MaskStartAddress = "OperatingMode.BufferedReadMode.SeekFunction.MaskStartAddress";
				public const string MaskLength = "OperatingMode.BufferedReadMode.SeekFunction.MaskLength";
				public const string NewAFI = "OperatingMode.BufferedReadMode.SeekFunction.NewAFI";
				public const string NewEAS = "OperatingMode.BufferedReadMode.SeekFunction.NewEAS";
				public const string Enable_Password = "OperatingMode.BufferedReadMode.SeekFunction.Enable_Password";
				public const string Password = "OperatingMode.BufferedReadMode.SeekFunction.Password";
			}
			
			/// <summary>
			/// Trigger carries Enable, Condition, the unlimited valid-time switch, RFOffAfterRead
			/// and NoReadSignalization; Mode is absent here, unlike the automatic and scan
			/// triggers.
			/// </summary>
			public struct Trigger
			{ 
				public const string Enable = "OperatingMode.BufferedReadMode.Trigger.Enable";
				public const string Condition = "OperatingMode.BufferedReadMode.Trigger.Condition";
				public const string Enable_UnlimitTransponderValidTime = "OperatingMode.BufferedReadMode.Trigger.Enable_UnlimitTransponderValidTime";
				public const string RFOffAfterRead = "OperatingMode.BufferedReadMode.Trigger.RFOffAfterRead";
				public const string NoReadSignalization = "OperatingMode.BufferedReadMode.Trigger.NoReadSignalization";
			
				public struct Source
				{
					/// <summary>
					/// Five numbered inputs, No1 to No5, each with TriggerUse and HoldTime.
					/// </summary>
					public struct Input 
					{
						public struct No1 
						{
							public const string TriggerUse = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No1.TriggerUse";
							public const string HoldTime = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No1.HoldTime";
						}
						public struct No2 
						{
							public const string TriggerUse = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No2.TriggerUse";
							public const string HoldTime = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No2.HoldTime";
						}	
						public struct No3 
						{
							public const string TriggerUse = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No3.TriggerUse";
							public const string HoldTime = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No3.HoldTime";
						}	
						public struct No4 
						{
							public const string TriggerUse = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No4.TriggerUse";
							public const string HoldTime = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No4.HoldTime";							
						}						
						public struct No5 
						{
							public const string TriggerUse = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No5.TriggerUse";
							public const string HoldTime = "OperatingMode.BufferedReadMode.Trigger.Source.Input.No5.HoldTime";
						}							
					}
				}
			}			
		}
		
		/// <summary>
		/// Smallest mode subtree: one direct key plus Filter.ResponseMode, which resolves to
		/// "OperatingMode.HostMode.Filter.ResponseMode" and is distinct from the
		/// ScanMode.Filter.ResponseMode key.
		/// </summary>
		public struct HostMode 
		{ 
			public const string InventoryAbortCondition = "OperatingMode.HostMode.InventoryAbortCondition";
		
			public struct Filter
			{
				public const string ResponseMode = "OperatingMode.HostMode.Filter.ResponseMode"; 
			}
		}
		
		/// <summary>
		/// Mode-independent settings grouped under "OperatingMode.Miscellaneous.", separate from
		/// the per-mode Miscellaneous structs, whose strings include a mode segment before
		/// "Miscellaneous".
		/// </summary>
		public struct Miscellaneous
		{ 
			public struct HF
			{
				/// <summary>
				/// Five synchronization keys; for example Is_Master gives
				/// "OperatingMode.Miscellaneous.HF.ReaderSynchronization.Is_Master".
				/// </summary>
				public struct ReaderSynchronization
				{
					public const string Enable_Synchronization = "OperatingMode.Miscellaneous.HF.ReaderSynchronization.Enable_Synchronization";
					public const string Is_Master = "OperatingMode.Miscellaneous.HF.ReaderSynchronization.Is_Master";						
					public const string SwitchCondition = "OperatingMode.Miscellaneous.HF.ReaderSynchronization.SwitchCondition";
					public const string RfOffCondition = "OperatingMode.Miscellaneous.HF.ReaderSynchronization.RfOffCondition";
					public const string SynchronizationTimeout = "OperatingMode.Miscellaneous.HF.ReaderSynchronization.SynchronizationTimeout";
				}
			}
			
			/// <summary>
			/// One key, "OperatingMode.Miscellaneous.Logging.Enable".
			/// </summary>
			public struct Logging
			{
				public const string Enable = "OperatingMode.Miscellaneous.Logging.Enable";
			}			
		
			/// <summary>
			/// Source plus a block number and a block count; the count key here is named
			/// NoOfDataBlocks but the start key is DataBlockNo, not FirstDataBlock as in the
			/// DataSource structs.
			/// </summary>
			public struct TransponderIdentification
			{
				public const string Source = "OperatingMode.Miscellaneous.TransponderIdentification.Source";
				public const string DataBlockNo = "OperatingMode.Miscellaneous.TransponderIdentification.DataBlockNo";
				public const string NoOfDataBlocks = "OperatingMode.Miscellaneous.TransponderIdentification.NoOfDataBlocks";
			}
		}
		
		/// <summary>
		/// Subtree for notification mode. InputMessage and Interface sit directly on it; ScanMode
		/// and Payment also have an Interface key, and the three strings differ only in the mode
		/// segment.
		/// </summary>
		public struct NotificationMode
		{ 
			public const string InputMessage = "OperatingMode.NotificationMode.InputMessage";
			public const string Interface = "OperatingMode.NotificationMode.Interface"; 
		
			/// <summary>
			/// Same Alarm layout as BufferedReadMode.Alarm, with "NotificationMode" replacing the
			/// mode segment in every string.
			/// </summary>
			public struct Alarm
			{ 
				public const string Method = "OperatingMode.NotificationMode.Alarm.Method";
			
				public const string TagBank = "OperatingMode.NotificationMode.Alarm.TagBank";
				public const string TagAddress = "OperatingMode.NotificationMode.Alarm.TagAddress";
				public const string TagValue = "OperatingMode.NotificationMode.Alarm.TagValue";
			
				public struct Buzzer 
				{
					public const string SettlingMode = "OperatingMode.NotificationMode.Alarm.Buzzer.SettlingMode";
					public const string SettlingTime = "OperatingMode.NotificationMode.Alarm.Buzzer.SettlingTime";			
				}
				public struct LED 
				{
					public const string SettlingMode = "OperatingMode.NotificationMode.Alarm.LED.SettlingMode";
					public const string SettlingTime = "OperatingMode.NotificationMode.Alarm.LED.SettlingTime";			
				}
			}
			
			/// <summary>
			/// Two numbered keys, AFI1 and AFI2, each a separate string ending in its number.
			/// </summary>
			public struct AutoWrite
			{
				public const string AFI1 = "OperatingMode.NotificationMode.AutoWrite.AFI1";
				public const string AFI2 = "OperatingMode.NotificationMode.AutoWrite.AFI2";
			}
			
			/// <summary>
			/// MacAddress is selectable only in this selector; TagStatistic, present in the
			/// buffered selector, is absent here.
			/// </summary>
			public struct DataSelector
			{ 
				public const string Selector = "OperatingMode.NotificationMode.DataSelector.Selector";
				public const string UID = "OperatingMode.NotificationMode.DataSelector.UID";
				public const string Data = "OperatingMode.NotificationMode.DataSelector.Data";
				public const string EAS = "OperatingMode.NotificationMode.DataSelector.EAS";
				public const string AntennaNo = "OperatingMode.NotificationMode.DataSelector.AntennaNo";
				public const string Time = "OperatingMode.NotificationMode.DataSelector.Time";
				public const string Date = "OperatingMode.NotificationMode.DataSelector.Date";
				public const string InputEvents = "OperatingMode.NotificationMode.DataSelector.InputEvents";
				public const string MacAddress = "OperatingMode.NotificationMode.DataSelector.MacAddress";
				public const string AFI = "OperatingMode.NotificationMode.DataSelector.AFI";
				public const string Direction = "OperatingMode.NotificationMode.DataSelector.Direction";
				public const string RSSI = "OperatingMode.NotificationMode.DataSelector.RSSI";
				public const string ExtensionFlag1 = "OperatingMode.NotificationMode.DataSelector.ExtensionFlag1";
				public const string ExtensionFlag2 = "OperatingMode.NotificationMode.DataSelector.ExtensionFlag2";
			
				/// <summary>
				/// Holds both the generic ReadCompleteBank key and three bank-specific ReadComplete
				/// keys, so one mode offers four distinct read-complete strings.
				/// </summary>
				public struct Mode
				{ 
					public const string Enable_AntennaPool = "OperatingMode.NotificationMode.DataSelector.Mode.Enable_AntennaPool";
					public const string ReadCompleteBank = "OperatingMode.NotificationMode.DataSelector.Mode.ReadCompleteBank";
					public const string ReadCompleteTidBank = "OperatingMode.NotificationMode.DataSelector.Mode.ReadCompleteTidBank";
					public const string ReadCompleteEpcBank = "OperatingMode.NotificationMode.DataSelector.Mode.ReadCompleteEpcBank";
					public const string ReadCompleteUserBank = "OperatingMode.NotificationMode.DataSelector.Mode.ReadCompleteUserBank";
					public const string SeekFunction = "OperatingMode.NotificationMode.DataSelector.Mode.SeekFunction";
					public const string ChangeAFI = "OperatingMode.NotificationMode.DataSelector.Mode.ChangeAFI";
					public const string ActionOnEPC = "OperatingMode.NotificationMode.DataSelector.Mode.ActionOnEPC";
					public const string ChangeEAS = "OperatingMode.NotificationMode.DataSelector.Mode.ChangeEAS";
				}
			}
			
			/// <summary>
			/// Same shape as AccessMode.DataSource, including block and byte ranges and card-type
			/// structs; a key copied from that subtree must have its "AccessMode" segment changed
			/// to "NotificationMode" or it targets the other mode.
			/// </summary>
			public struct DataSource
			{ 
				public const string BankNo = "OperatingMode.NotificationMode.DataSource.BankNo";
				public const string FirstDataBlock = "OperatingMode.NotificationMode.DataSource.FirstDataBlock";
				public const string NoOfDataBlocks = "OperatingMode.NotificationMode.DataSource.NoOfDataBlocks";
				public const string ByteOrderOfData = "OperatingMode.NotificationMode.DataSource.ByteOrderOfData";
				public const string FirstByte = "OperatingMode.NotificationMode.DataSource.FirstByte";
				public const string NoOfBytes = "OperatingMode.NotificationMode.DataSource.NoOfBytes";
				
				/// <summary>
				/// Card-type keys for notification mode, member for member like the access-mode
				/// set, with the underscore spelling Enable_Authentication.
				/// </summary>
				public struct Mifare 
				{
					public struct Classic 
					{
						public const string AppID = "OperatingMode.NotificationMode.DataSource.Mifare.Classic.AppID";
						public const string KeyAddress = "OperatingMode.NotificationMode.DataSource.Mifare.Classic.KeyAddress";
						public const string KeyType = "OperatingMode.NotificationMode.DataSource.Mifare.Classic.KeyType";			
					}
					public struct DESFire
					{
						public const string Enable_Authentication = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.Enable_Authentication";
						public const string AppID = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.AppID";
						public const string KeyNumber = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.KeyNumber";
						public const string ReaderKeyIndex = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.ReaderKeyIndex";
						public const string FileType = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.FileType";
						public const string FileNumber = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.FileNumber";
						public const string FileCommSettings = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.FileCommSettings";
						public const string FileOffset = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.FileOffset";
						public const string FileLength = "OperatingMode.NotificationMode.DataSource.Mifare.DESFire.FileLength";	
					}
					
					public struct Plus
					{
						public struct SecurityLevel1
						{
							public const string Enable_Authentication = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel1.Enable_Authentication";
							public const string ReaderKeyIndex = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel1.ReaderKeyIndex";				
						}
						/// <summary>
						/// SecurityLevel3 keeps BlockNumber, Ext and a byte range here, whereas the
						/// ScanMode version uses FirstDataBlock and NoOfDataBlocks instead.
						/// </summary>
						public struct SecurityLevel3
						{
							public const string Enable_Authentication = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.Enable_Authentication";
							public const string KeyType = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.KeyType";
							public const string ReaderKeyIndex = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.ReaderKeyIndex";
							public const string ReadCommand = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.ReadCommand";
							public const string BlockNumber = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.BlockNumber";
							public const string Ext = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.Ext";
							public const string AppID = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.AppID";
							public const string FirstByte = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.FirstByte";
							public const string NoOfBytes = "OperatingMode.NotificationMode.DataSource.Mifare.Plus.SecurityLevel3.NoOfBytes";								
						}
					}
					
					public struct Ultralight
					{
						public const string Enable_Authentication = "OperatingMode.NotificationMode.DataSource.Mifare.Ultralight.Enable_Authentication";
						public const string KeyAddress = "OperatingMode.NotificationMode.DataSource.Mifare.Ultralight.KeyAddress";			
					}
				}

				/// <summary>
				/// Resolves to
				/// "OperatingMode.NotificationMode.DataSource.Miscellaneous.ISO_14443.Part4.ByteOrderOfData",
				/// separate from DataSource.ByteOrderOfData in this subtree.
				/// </summary>
				public struct Miscellaneous
				{
					public struct ISO_14443
					{
						public struct Part4
						{
							public const string ByteOrderOfData = "OperatingMode.NotificationMode.DataSource.Miscellaneous.ISO_14443.Part4.ByteOrderOfData";								
						}
					}
				}
			}
			
			/// <summary>
			/// Two EAS keys, matching the buffered and scan EAS structs apart from the mode
			/// segment.
			/// </summary>
			public struct EAS
			{ 
				public const string AlarmMode = "OperatingMode.NotificationMode.EAS.AlarmMode";
				public const string TagType = "OperatingMode.NotificationMode.EAS.TagType";
			}
			
			/// <summary>
			/// Five input event switches plus trigger and timeout switches, the same set as in
			/// BufferedReadMode.Filter.
			/// </summary>
			public struct Filter
			{ 
				public const string TransponderValidTime = "OperatingMode.NotificationMode.Filter.TransponderValidTime";
				public const string Enable_Input1Event = "OperatingMode.NotificationMode.Filter.Enable_Input1Event";
				public const string Enable_Input2Event = "OperatingMode.NotificationMode.Filter.Enable_Input2Event";
				public const string Enable_Input3Event = "OperatingMode.NotificationMode.Filter.Enable_Input3Event";
				public const string Enable_Input4Event = "OperatingMode.NotificationMode.Filter.Enable_Input4Event";
				public const string Enable_Input5Event = "OperatingMode.NotificationMode.Filter.Enable_Input5Event";
				public const string Enable_TriggerEvent = "OperatingMode.NotificationMode.Filter.Enable_TriggerEvent";
				public const string Enable_TimeoutEvent = "OperatingMode.NotificationMode.Filter.Enable_TimeoutEvent";  
			}
			
			/// <summary>
			/// A second destination inside this mode. Its PortNumber gives
			/// "OperatingMode.NotificationMode.GatePeopleCounter.Transmission.Destination.PortNumber",
			/// distinct from the main Transmission.Destination.PortNumber further down.
			/// </summary>
			public struct GatePeopleCounter
			{ 
				public struct Transmission
				{ 
					public struct Destination
					{
						public const string PortNumber = "OperatingMode.NotificationMode.GatePeopleCounter.Transmission.Destination.PortNumber";
						
						public struct IPv4 
						{
							public const string IPAddress = "OperatingMode.NotificationMode.GatePeopleCounter.Transmission.Destination.IPv4.IPAddress";
						}						
					}				
				}	
			}
				
			/// <summary>
			/// Only Blacklist and DetectionSensitivity; there is no NoRfReset key in this mode.
			/// </summary>
			public struct Miscellaneous
			{ 
				public const string Blacklist = "OperatingMode.NotificationMode.Miscellaneous.Blacklist";
				public const string DetectionSensitivity = "OperatingMode.NotificationMode.Miscellaneous.DetectionSensitivity";
			}
				
			/// <summary>
			/// Same six keys as BufferedReadMode.SeekFunction, differing only in the mode segment.
			/// </summary>
			public struct SeekFunction
			{ 
				public const string MaskStartAddress = "OperatingMode.NotificationMode.SeekFunction.MaskStartAddress";
				public const string MaskLength = "OperatingMode.NotificationMode.SeekFunction.MaskLength";
				public const string NewAFI = "OperatingMode.NotificationMode.SeekFunction.NewAFI";
				public const string NewEAS = "OperatingMode.NotificationMode.SeekFunction.NewEAS";
				public const string Enable_Password = "OperatingMode.NotificationMode.SeekFunction.Enable_Password";
				public const string Password = "OperatingMode.NotificationMode.SeekFunction.Password";
			}
			
			/// <summary>
			/// ResponseTimeout, NotifyTrigger, TimeTriggeredTime, DataSetsLimit and
			/// Enable_Acknowledge sit directly on Transmission, while destination and keep-alive
			/// settings are grouped one level deeper.
			/// </summary>
			public struct Transmission
			{ 
				public const string ResponseTimeout = "OperatingMode.NotificationMode.Transmission.ResponseTimeout";
				
				public const string NotifyTrigger = "OperatingMode.NotificationMode.Transmission.NotifyTrigger";
				public const string TimeTriggeredTime = "OperatingMode.NotificationMode.Transmission.TimeTriggeredTime";
				public const string DataSetsLimit = "OperatingMode.NotificationMode.Transmission.DataSetsLimit";
				
                public const string Enable_Acknowledge = "OperatingMode.NotificationMode.Transmission.Enable_Acknowledge";
				
				public struct Destination
				{
					public const string PortNumber = "OperatingMode.NotificationMode.Transmission.Destination.PortNumber";
					public const string ConnectionHoldTime = "OperatingMode.NotificationMode.Transmission.Destination.ConnectionHoldTime";
					
					/// <summary>
					/// TCP_UserTimeout is present only in this IPv4 struct; the access-mode IPv4
					/// struct has just IPAddress and the scan-mode one adds Hostname instead.
					/// </summary>
					public struct IPv4 
					{
						public const string IPAddress = "OperatingMode.NotificationMode.Transmission.Destination.IPv4.IPAddress";
						public const string TCP_UserTimeout = "OperatingMode.NotificationMode.Transmission.Destination.IPv4.TCP_UserTimeout";
					}						
				}				 
				public struct KeepAlive
				{
					public const string Enable = "OperatingMode.NotificationMode.Transmission.KeepAlive.Enable";
					public const string IntervalTime = "OperatingMode.NotificationMode.Transmission.KeepAlive.IntervalTime";
				}				
			}
			
			/// <summary>
			/// Same five trigger keys as BufferedReadMode.Trigger, with five numbered inputs below.
			/// </summary>
			public struct Trigger
			{ 
				public const string Enable = "OperatingMode.NotificationMode.Trigger.Enable";
				public const string Condition = "OperatingMode.NotificationMode.Trigger.Condition";
				public const string Enable_UnlimitTransponderValidTime = "OperatingMode.NotificationMode.Trigger.Enable_UnlimitTransponderValidTime";
				public const string RFOffAfterRead = "OperatingMode.NotificationMode.Trigger.RFOffAfterRead";
				public const string NoReadSignalization = "OperatingMode.NotificationMode.Trigger.NoReadSignalization";
			
				public struct Source
				{
					/// <summary>
					/// Numbered inputs No1 to No5; for example No4.TriggerUse gives
					/// "OperatingMode.NotificationMode.Trigger.Source.Input.No4.TriggerUse".
					/// </summary>
					public struct Input 
					{
						public struct No1 
						{
							public const string TriggerUse = "OperatingMode.NotificationMode.Trigger.Source.Input.No1.TriggerUse";
							public const string HoldTime = "OperatingMode.NotificationMode.Trigger.Source.Input.No1.HoldTime";
						}
						public struct No2 
						{
							public const string TriggerUse = "OperatingMode.NotificationMode.Trigger.Source.Input.No2.TriggerUse";
							public const string HoldTime = "OperatingMode.NotificationMode.Trigger.Source.Input.No2.HoldTime";
						}	
						public struct No3 
						{
							public const string TriggerUse = "OperatingMode.NotificationMode.Trigger.Source.Input.No3.TriggerUse";
							public const string HoldTime = "OperatingMode.NotificationMode.Trigger.Source.Input.No3.HoldTime";
						}	
						public struct No4 
						{
							public const string TriggerUse = "OperatingMode.NotificationMode.Trigger.Source.Input.No4.TriggerUse";
							public const string HoldTime = "OperatingMode.NotificationMode.Trigger.Source.Input.No4.HoldTime";						
						}						
						public struct No5 
						{
							public const string TriggerUse = "OperatingMode.NotificationMode.Trigger.Source.Input.No5.TriggerUse";
							public const string HoldTime = "OperatingMode.NotificationMode.Trigger.Source.Input.No5.HoldTime";
						}							
					}
				}
			}						
		}
		
		/// <summary>
		/// Interface sits directly under Payment; all other payment keys sit in the lowercase-named
		/// struct below, whose exact lowercase spelling is carried into every string.
		/// </summary>
		public struct Payment
		{ 
			public const string Interface = "OperatingMode.Payment.Interface";
		
			public struct girogo
			{
				public const string Functions = "OperatingMode.Payment.girogo.Functions"; 
				public const string CreditDisplay = "OperatingMode.Payment.girogo.CreditDisplay";
				public const string PaymentAck = "OperatingMode.Payment.girogo.PaymentAck";
				public const string ConfirmPayment = "OperatingMode.Payment.girogo.ConfirmPayment";	
				public const string MerchantReferenceNo = "OperatingMode.Payment.girogo.MerchantReferenceNo";
			
				/// <summary>
				/// One key, TransactionLimit, under the AutomaticAccountReconciliation segment.
				/// </summary>
				public struct AutomaticAccountReconciliation
				{
					public const string TransactionLimit = "OperatingMode.Payment.girogo.AutomaticAccountReconciliation.TransactionLimit";
				}
				
				/// <summary>
				/// One key, SmartCard.Enable, one level below the payment functions.
				/// </summary>
				public struct SmartCard
				{
					public const string Enable = "OperatingMode.Payment.girogo.SmartCard.Enable";
				}
			}
		}
		
		/// <summary>
		/// Largest subtree. Interface, Framing and Mode sit directly on ScanMode, and its Mode key
		/// is distinct from ScanMode.Trigger.Mode and ScanMode.Transmission.Destination.Mode.
		/// </summary>
		public struct ScanMode
		{ 
			public const string Interface = "OperatingMode.ScanMode.Interface";
			public const string Framing = "OperatingMode.ScanMode.Framing";
			public const string Mode = "OperatingMode.ScanMode.Mode";
		
			/// <summary>
			/// Output formatting keys. Most groups pair a count or length key with fixed-numbered
			/// slot keys, but nothing here ties a count to the number of slots a caller fills.
			/// </summary>
			public struct DataFormat
			{
				public const string BusAddressPrefix = "OperatingMode.ScanMode.DataFormat.BusAddressPrefix";
				public const string Format = "OperatingMode.ScanMode.DataFormat.Format";
				
				public const string DoNoTransmitPCofEPC = "OperatingMode.ScanMode.DataFormat.DoNoTransmitPCofEPC";
				
				/// <summary>
				/// NoOfUserHeaderChars is one key and the four slots are UserHeaderChar1 to
				/// UserHeaderChar4; for example a header of two characters would use the count key
				/// plus slots 1 and 2 as separate writes.
				/// </summary>
				public const string NoOfUserHeaderChars = "OperatingMode.ScanMode.DataFormat.NoOfUserHeaderChars";
				public const string UserHeaderChar1 = "OperatingMode.ScanMode.DataFormat.UserHeaderChar1";
				public const string UserHeaderChar2 = "OperatingMode.ScanMode.DataFormat.UserHeaderChar2";
				public const string UserHeaderChar3 = "OperatingMode.ScanMode.DataFormat.UserHeaderChar3";
				public const string UserHeaderChar4 = "OperatingMode.ScanMode.DataFormat.UserHeaderChar4";
				
				public const string SeparationChar = "OperatingMode.ScanMode.DataFormat.SeparationChar";	
				public const string UserSeparationChar = "OperatingMode.ScanMode.DataFormat.UserSeparationChar";
				
				/// <summary>
				/// The end-character group has an unnumbered UserEndChar key alongside UserEndChar1
				/// to UserEndChar3, giving four distinct slot strings next to the EndChar and
				/// NoOfUserEndChars keys.
				/// </summary>
				public const string EndChar = "OperatingMode.ScanMode.DataFormat.EndChar";
				public const string NoOfUserEndChars = "OperatingMode.ScanMode.DataFormat.NoOfUserEndChars";				
				public const string UserEndChar = "OperatingMode.ScanMode.DataFormat.UserEndChar";
				public const string UserEndChar1 = "OperatingMode.ScanMode.DataFormat.UserEndChar1";
				public const string UserEndChar2 = "OperatingMode.ScanMode.DataFormat.UserEndChar2";
				public const string UserEndChar3 = "OperatingMode.ScanMode.DataFormat.UserEndChar3";
				
				public const string UidInBcd = "OperatingMode.ScanMode.DataFormat.UidInBcd";
				
				/// <summary>
				/// Prefix and Suffix each have a separate length key, so four keys cover the two
				/// affixes.
				/// </summary>
				public const string PrefixLength = "OperatingMode.ScanMode.DataFormat.PrefixLength";
				public const string Prefix = "OperatingMode.ScanMode.DataFormat.Prefix";
				public const string SuffixLength = "OperatingMode.ScanMode.DataFormat.SuffixLength";
				public const string Suffix = "OperatingMode.ScanMode.DataFormat.Suffix";			
			}
			
			/// <summary>
			/// Selects both IDD and UID as separate items, plus ScannerID and an app-ID item found
			/// only in this selector.
			/// </summary>
			public struct DataSelector
			{ 
				public const string Selector = "OperatingMode.ScanMode.DataSelector.Selector";
				public const string IDD = "OperatingMode.ScanMode.DataSelector.IDD";
				public const string UID = "OperatingMode.ScanMode.DataSelector.UID";
				public const string Data = "OperatingMode.ScanMode.DataSelector.Data";
				public const string EAS = "OperatingMode.ScanMode.DataSelector.EAS";
				public const string AntennaNo = "OperatingMode.ScanMode.DataSelector.AntennaNo";
				public const string Time = "OperatingMode.ScanMode.DataSelector.Time";
				public const string Date = "OperatingMode.ScanMode.DataSelector.Date";
				public const string InputEvents = "OperatingMode.ScanMode.DataSelector.InputEvents";
				public const string ScannerID = "OperatingMode.ScanMode.DataSelector.ScannerID";
				public const string MifareAppID = "OperatingMode.ScanMode.DataSelector.MifareAppID";
                public const string Direction = "OperatingMode.ScanMode.DataSelector.Direction";
                public const string RSSI = "OperatingMode.ScanMode.DataSelector.RSSI";
                public const string ExtensionFlag1 = "OperatingMode.ScanMode.DataSelector.ExtensionFlag1";
                public const string ExtensionFlag2 = "OperatingMode.ScanMode.DataSelector.ExtensionFlag2";

                /// <summary>
                /// Enable_IndependentTransmission exists only in this Mode struct;
                /// Enable_AntennaPool and ReadCompleteBank recur in the buffered and notification
                /// selectors.
                /// </summary>
                public struct Mode
				{ 
					public const string Enable_AntennaPool = "OperatingMode.ScanMode.DataSelector.Mode.Enable_AntennaPool";
					public const string Enable_IndependentTransmission = "OperatingMode.ScanMode.DataSelector.Mode.Enable_IndependentTransmission";
					public const string ReadCompleteBank = "OperatingMode.ScanMode.DataSelector.Mode.ReadCompleteBank";
				}
			}
			
			/// <summary>
			/// Carries both generic block and byte ranges and protocol-specific structs below.
			/// ByteOrderOfData_ProcessorCards is a separate key from ByteOrderOfData, not a variant
			/// of it.
			/// </summary>
			public struct DataSource
			{ 
				public const string Engine = "OperatingMode.ScanMode.DataSource.Engine";
				public const string BankNo = "OperatingMode.ScanMode.DataSource.BankNo";
				public const string FirstDataBlock = "OperatingMode.ScanMode.DataSource.FirstDataBlock";
				public const string NoOfDataBlocks = "OperatingMode.ScanMode.DataSource.NoOfDataBlocks";
				public const string ByteOrderOfData = "OperatingMode.ScanMode.DataSource.ByteOrderOfData";
				public const string ByteOrderOfData_ProcessorCards = "OperatingMode.ScanMode.DataSource.ByteOrderOfData_ProcessorCards";
				public const string FirstByte = "OperatingMode.ScanMode.DataSource.FirstByte";
				public const string NoOfBytes = "OperatingMode.ScanMode.DataSource.NoOfBytes";
			
				/// <summary>
				/// Bank structs in this mode use byte ranges, so EpcBank.FirstByte gives
				/// "OperatingMode.ScanMode.DataSource.EpcBank.FirstByte", unlike the block-based
				/// EpcBank keys in AutoReadModes.
				/// </summary>
				public struct EpcBank
				{
					public const string FirstByte = "OperatingMode.ScanMode.DataSource.EpcBank.FirstByte";
					public const string NoOfBytes = "OperatingMode.ScanMode.DataSource.EpcBank.NoOfBytes";
					public const string Format = "OperatingMode.ScanMode.DataSource.EpcBank.Format";
				}
					
				/// <summary>
				/// One key, "OperatingMode.ScanMode.DataSource.IDD.Format".
				/// </summary>
				public struct IDD
				{
					public const string Format = "OperatingMode.ScanMode.DataSource.IDD.Format";
				}
					
				/// <summary>
				/// The struct name ISO_14443_3 becomes the segment, giving for example
				/// "OperatingMode.ScanMode.DataSource.ISO_14443_3.NoOfBytes".
				/// </summary>
				public struct ISO_14443_3
				{
					public const string FirstDataBlock = "OperatingMode.ScanMode.DataSource.ISO_14443_3.FirstDataBlock";
					public const string FirstByte = "OperatingMode.ScanMode.DataSource.ISO_14443_3.FirstByte";
					public const string NoOfBytes = "OperatingMode.ScanMode.DataSource.ISO_14443_3.NoOfBytes";
				}				
			
				/// <summary>
				/// Same three keys as ISO_14443_3 under the ISO_15693_18000 segment.
				/// </summary>
				public struct ISO_15693_18000
				{
					public const string FirstDataBlock = "OperatingMode.ScanMode.DataSource.ISO_15693_18000.FirstDataBlock";
					public const string FirstByte = "OperatingMode.ScanMode.DataSource.ISO_15693_18000.FirstByte";
					public const string NoOfBytes = "OperatingMode.ScanMode.DataSource.ISO_15693_18000.NoOfBytes";
				}
						
				/// <summary>
				/// BankNo here is distinct from ScanMode.DataSource.BankNo one level up.
				/// </summary>
				public struct ISO_18000_3M3
				{
					public const string BankNo = "OperatingMode.ScanMode.DataSource.ISO_18000_3M3.BankNo";
				}				

				/// <summary>
				/// Authentication keys in this subtree are spelt EnableAuthentication without the
				/// underscore used elsewhere, and two struct names differ in case or suffix from
				/// their access and notification counterparts, so the strings differ in the same
				/// way.
				/// </summary>
				public struct Mifare 
				{
					public struct Classic 
					{
						public const string AppID = "OperatingMode.ScanMode.DataSource.Mifare.Classic.AppID";
						public const string KeyAddress = "OperatingMode.ScanMode.DataSource.Mifare.Classic.KeyAddress";
						public const string KeyType = "OperatingMode.ScanMode.DataSource.Mifare.Classic.KeyType";			 
					 }
						
					public struct DESFire
					{
						public const string AppID = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.AppID";
						public const string KeyNumber = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.KeyNumber";
						public const string ReaderKeyIndex = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.ReaderKeyIndex";
						public const string FileType = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.FileType";
						public const string FileNumber = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.FileNumber";
						public const string FileCommSettings = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.FileCommSettings";
						public const string FileOffset = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.FileOffset";
						public const string FileLength = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.FileLength";
						public const string EnableAuthentication = "OperatingMode.ScanMode.DataSource.Mifare.DESFire.EnableAuthentication";
					}
					
					public struct PLUS
					{
						public struct SecurityLevel1
						{
							public const string ReaderKeyIndex = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel1.ReaderKeyIndex";
							public const string EnableAuthentication = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel1.EnableAuthentication";
						}
						/// <summary>
						/// SecurityLevel3 here selects data by FirstDataBlock and NoOfDataBlocks,
						/// with no BlockNumber, Ext or byte-range keys.
						/// </summary>
						public struct SecurityLevel3
						{
							public const string KeyType = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel3.KeyType";
							public const string ReaderKeyIndex = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel3.ReaderKeyIndex";
							public const string ReadCommand = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel3.ReadCommand";
							public const string FirstDataBlock = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel3.FirstDataBlock";
							public const string NoOfDataBlocks = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel3.NoOfDataBlocks";
							public const string AppID = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel3.AppID";
							public const string EnableAuthentication = "OperatingMode.ScanMode.DataSource.Mifare.PLUS.SecurityLevel3.EnableAuthentication";
						}
					}
					
					public struct UltralightC
					{
						public const string KeyAddress = "OperatingMode.ScanMode.DataSource.Mifare.UltralightC.KeyAddress";
						public const string EnableAuthentication = "OperatingMode.ScanMode.DataSource.Mifare.UltralightC.EnableAuthentication";
					}
				}
					
				/// <summary>
				/// Byte range for the TID bank; unlike EpcBank and UserBank it has no Format key.
				/// </summary>
				public struct TidBank
				{
					public const string FirstByte = "OperatingMode.ScanMode.DataSource.TidBank.FirstByte";
					public const string NoOfBytes = "OperatingMode.ScanMode.DataSource.TidBank.NoOfBytes";
				}
					
				public struct UserBank
				{
					public const string FirstByte = "OperatingMode.ScanMode.DataSource.UserBank.FirstByte";
					public const string NoOfBytes = "OperatingMode.ScanMode.DataSource.UserBank.NoOfBytes";
					public const string Format = "OperatingMode.ScanMode.DataSource.UserBank.Format";
				}
			}
			
			/// <summary>
			/// Two keys, "OperatingMode.ScanMode.EAS.AlarmMode" and
			/// "OperatingMode.ScanMode.EAS.TagType".
			/// </summary>
			public struct EAS
			{ 
				public const string AlarmMode = "OperatingMode.ScanMode.EAS.AlarmMode";
				public const string TagType = "OperatingMode.ScanMode.EAS.TagType";
			}
			
			/// <summary>
			/// ResponseMode also exists as HostMode.Filter.ResponseMode; the two strings differ in
			/// the mode segment.
			/// </summary>
			public struct Filter
			{ 
				public const string ResponseMode = "OperatingMode.ScanMode.Filter.ResponseMode";
				public const string TransponderValidTime = "OperatingMode.ScanMode.Filter.TransponderValidTime";
			}
			
			/// <summary>
			/// Timeout sits on Transmission, while Destination adds a Mode key and the IPv4 struct
			/// offers Hostname beside IPAddress; there is no ConnectionHoldTime or KeepAlive in
			/// this mode.
			/// </summary>
			public struct Transmission
			{ 
				public const string Timeout = "OperatingMode.ScanMode.Transmission.Timeout";
				
				public struct Destination
				{
					public const string Mode = "OperatingMode.ScanMode.Transmission.Destination.Mode";
					public const string PortNumber = "OperatingMode.ScanMode.Transmission.Destination.PortNumber";
					
					public struct IPv4 
					{
						public const string IPAddress = "OperatingMode.ScanMode.Transmission.Destination.IPv4.IPAddress";
						public const string Hostname = "OperatingMode.ScanMode.Transmission.Destination.IPv4.Hostname";
					}
				}
			}
			
			/// <summary>
			/// Like AutoReadModes.Trigger it has a Mode key, and like the buffered and notification
			/// triggers it has the unlimited valid-time switch.
			/// </summary>
			public struct Trigger
			{ 
				public const string Enable = "OperatingMode.ScanMode.Trigger.Enable";
				public const string Mode = "OperatingMode.ScanMode.Trigger.Mode";
				public const string Condition = "OperatingMode.ScanMode.Trigger.Condition";
                public const string Enable_UnlimitTransponderValidTime = "OperatingMode.ScanMode.Trigger.Enable_UnlimitTransponderValidTime";
				public const string RFOffAfterRead = "OperatingMode.ScanMode.Trigger.RFOffAfterRead";
				public const string NoReadSignalization = "OperatingMode.ScanMode.Trigger.NoReadSignalization";
			
				public struct Source
				{
					/// <summary>
					/// Five numbered inputs, No1 to No5; for example No5.HoldTime gives
					/// "OperatingMode.ScanMode.Trigger.Source.Input.No5.HoldTime".
					/// </summary>
					public struct Input 
					{
						public struct No1 
						{
							public const string TriggerUse = "OperatingMode.ScanMode.Trigger.Source.Input.No1.TriggerUse";
							public const string HoldTime = "OperatingMode.ScanMode.Trigger.Source.Input.No1.HoldTime";
						}
						public struct No2 
						{
							public const string TriggerUse = "OperatingMode.ScanMode.Trigger.Source.Input.No2.TriggerUse";
							public const string HoldTime = "OperatingMode.ScanMode.Trigger.Source.Input.No2.HoldTime";
						}	
						public struct No3 
						{
							public const string TriggerUse = "OperatingMode.ScanMode.Trigger.Source.Input.No3.TriggerUse";
							public const string HoldTime = "OperatingMode.ScanMode.Trigger.Source.Input.No3.HoldTime";
						}	
						public struct No4 
						{
							public const string TriggerUse = "OperatingMode.ScanMode.Trigger.Source.Input.No4.TriggerUse";
							public const string HoldTime = "OperatingMode.ScanMode.Trigger.Source.Input.No4.HoldTime";
						}						
						public struct No5 
						{
							public const string TriggerUse = "OperatingMode.ScanMode.Trigger.Source.Input.No5.TriggerUse";
							public const string HoldTime = "OperatingMode.ScanMode.Trigger.Source.Input.No5.HoldTime";
						}							
					}
				}
			}
		}		
	}	
}
