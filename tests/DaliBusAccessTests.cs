/*
 * Tests the DALI bus-access library against a simulated bus that the library reads from a
 * temporary text file with one line per interface, gear or memory bank. Each test writes that
 * file, runs SearchInterfaceDevices to fill the static device list, opens a device and checks what
 * commands, memory writes, bus power calls and text helpers answer. The constructor points
 * DALI_BUS_FILE at a fresh file and clears both the device list and the DTR tracker, so static
 * state from an earlier test does not carry over. The xUnit collection keeps tests that share this
 * static state from running in parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using De.Rallenia.Dali.DaliBusAccessLibrary;
using Xunit;

namespace ProductionProgrammer.Tests
{
    /// <summary>De.Rallenia.Dali.DaliBusAccessLibrary on stubs/DaliBusAccess, whose bus comes from the file named by DALI_BUS_FILE.</summary>
    [Collection("DaliBus")]
    public class DaliBusAccessTests : IDisposable
    {
        // The stand-in reads the variable through the C library; Environment.SetEnvironmentVariable does not reach it.
        [DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

        /// <summary>
        /// Each test instance gets its own file; GetTempFileName creates it empty, and Dispose
        /// deletes it.
        /// </summary>
        private readonly string busFile = Path.GetTempFileName();

        public DaliBusAccessTests()
        {
            // Overwrite 1 replaces the path set by the previous test instance.
            setenv("DALI_BUS_FILE", busFile, 1);
            // The list is static, so without clearing it a device found by an earlier test would
            // stay and the Single calls below would fail.
            DaliBusAccess.DaliInterfaceDevices.Clear();
            // Clears the DTR values the tracker believes the bus holds, so a new bus is not
            // written on the strength of an earlier test's DTR0.
            SimpleDtrTracker.Reset();
        }

        public void Dispose() => File.Delete(busFile);

        /// <summary>
        /// Every bus gets the header line "server 4.3". Without it, Open and VersionDaliBusServer
        /// answer -3, which TranslateDaliAnswer calls "no server" for OpenPort.
        /// </summary>
        private void Bus(string lines) => File.WriteAllText(busFile, "server 4.3\n" + lines);

        /// <summary>
        /// Single throws unless exactly one listed device has the port, so this also checks that a
        /// port is not listed twice.
        /// </summary>
        private static DaliInterfaceDevice At(uint port) => DaliBusAccess.DaliInterfaceDevices.Single(d => d.Port == port);

        /// <summary>
        /// Used by tests whose bus has one usable interface; Single fails if the search finds none
        /// or several.
        /// </summary>
        private DaliInterfaceDevice Opened(string lines)
        {
            Bus(lines);
            DaliBusAccess.SearchInterfaceDevices();
            DaliInterfaceDevice device = DaliBusAccess.DaliInterfaceDevices.Single();
            device.Open();
            return device;
        }

        /// <summary>
        /// Returns the answer to the frame 0xFF, 0xA0; D2 reads 0 after Off and 254 after
        /// RecallMax.
        /// </summary>
        private static int ActualLevel(DaliInterfaceDevice device) => DaliBusAccess.SendData(device, 0xFF, 0xA0);

        [Fact]
        public void D1_SearchFindsInterfacesOfBothTypesAndDropsVanishedOnes()
        {
            // Kept as a constant so the second search sees the same interface described again.
            const string dali2 = "interface 1024 20 4711 none\n";
            // Interface lines give port, type, serial number and bus power. Only two of the four
            // count: types 11 and 20 are listed, and the lines with types 0 and 9 on ports 5 and
            // 1025 are not.
            Bus("interface 3 11 7 on\n" + dali2 + "interface 5 0 0 none\ninterface 1025 9 8 none\n");
            Assert.Equal(2, DaliBusAccess.SearchInterfaceDevices());
            Assert.Equal((11, 7u), (At(3).Type, At(3).SerialNumber));
            Assert.True(At(3).IntegratedPower.IsOn_forSure);
            DaliInterfaceDevice found = At(1024);
            Assert.Equal((20, 4711u), (found.Type, found.SerialNumber));

            // Rewriting the bus drops port 3, and the interface on port 1024 stays the same object
            // instead of being replaced.
            Bus(dali2);
            Assert.Equal(1, DaliBusAccess.SearchInterfaceDevices());
            Assert.Same(found, DaliBusAccess.DaliInterfaceDevices.Single());
        }

        [Fact]
        public void D2_GearIsPresentWithExactlyOneAndCommandsReachIt()
        {
            // With no gear and with two gear lines the answer is false; only a single gear line
            // gives true.
            Assert.False(Opened("interface 1024 20 1 on\n").IsExactlyOneControlGearConnected());
            Assert.False(Opened("interface 1024 20 1 on\ngear 1\ngear 2\n").IsExactlyOneControlGearConnected());
            DaliInterfaceDevice device = Opened("interface 1024 20 1 on\ngear 0\n");
            Assert.True(device.IsExactlyOneControlGearConnected());
            // Off and RecallMax return 0 on success, and the level read back follows each.
            Assert.Equal(0, device.Off());
            Assert.Equal(0, ActualLevel(device));
            Assert.Equal(0, device.RecallMax());
            Assert.Equal(254, ActualLevel(device));
        }

        [Fact]
        public void D3_WrittenCellsReadBackAndConsecutiveCellsSendDtr0Once()
        {
            DaliInterfaceDevice device = Opened("interface 1024 20 1 on\ngear 5\nbank 1 0a 00 00 00 00 00 00 00 00 00 00\n");
            // EnableWriteMemory comes before the writes, and the lock byte is written with its key
            // before cells 3 and 4. WriteCell returns the value it wrote.
            device.EnableWriteMemory();
            Assert.Equal(DaliConstants.LockByteKey, device.WriteCell(1, DaliConstants.LockByteLocation, DaliConstants.LockByteKey));
            Assert.Equal(0x12, device.WriteCell(1, 3, 0x12));
            // DTR0 moved behind the tracker's back: cell 4 lands where the bus points if DTR0 is not sent again.
            DaliBusAccess.SendData(device, DaliConstants.Lsb_Byte.SetDTR0, 9);
            Assert.Equal(0x34, device.WriteCell(1, 4, 0x34));

            // ReadMemoryBank takes the gear address 5, bank 1 and a cell. Cell 4 stays 0 and 0x34
            // sits in cell 9, where SetDTR0 pointed.
            Assert.Equal(0x12, DaliBusAccess.ReadMemoryBank(device, 5, 1, 3));
            Assert.Equal(0x00, DaliBusAccess.ReadMemoryBank(device, 5, 1, 4));
            Assert.Equal(0x34, DaliBusAccess.ReadMemoryBank(device, 5, 1, 9));

            // Each interface has a bus of its own: the second's DTRs are sent, though they hold the first's values.
            const string gear = "gear 5\nbank 1 0a 00 00 00\n";
            // Two interfaces, each with its own gear 5 and the same bank contents.
            Bus("interface 1024 20 1 on\n" + gear + "interface 1025 20 2 on\n" + gear);
            DaliBusAccess.SearchInterfaceDevices();
            foreach (DaliInterfaceDevice each in new[] { At(1024), At(1025) })
            {
                each.Open();
                each.EnableWriteMemory();
                // The tracker is not reset between the two devices; the second write still gives
                // back the key.
                Assert.Equal(DaliConstants.LockByteKey, each.WriteCell(1, DaliConstants.LockByteLocation, DaliConstants.LockByteKey));
            }
        }

        [Fact]
        public void D4_BusPowerOfDaliUsbWithAndWithoutSupplyAndOfDali2Usb()
        {
            // Two type-11 interfaces, one with supply currently off and one without supply, plus a
            // type-20 interface with power off.
            Bus("interface 1 11 1 off\ninterface 2 11 2 none\ninterface 1024 20 3 off\n");
            DaliBusAccess.SearchInterfaceDevices();
            At(1).Open();
            // The status is known right after Open, before any FetchStatus call.
            IntegratedBusPower power = At(1).IntegratedPower;
            Assert.True(power.IsOff_forSure);
            Assert.Equal(0, power.PowerSupplyOn());
            // IsOn_forSure reflects PowerSupplyOn only after FetchStatus has run.
            power.FetchStatus();
            Assert.True(power.IsOn_forSure);
            Assert.Equal(0, power.PowerSupplyOff());
            power.FetchStatus();
            // The text, including its double space, must match exactly.
            Assert.Equal("IntegratedBusPower has been tested: It is available  and is currently OFF", power.ToDebugString());

            At(2).Open();
            IntegratedBusPower none = At(2).IntegratedPower;
            Assert.True(none.IsUnavailable_forSure);
            // Without a supply PowerSupplyOn returns -1, and SetFromSettings with these arguments
            // does not change that.
            Assert.Equal(-1, none.PowerSupplyOn());
            none.SetFromSettings(false, true, false, false);
            Assert.Equal(-1, none.PowerSupplyOn());

            DaliInterfaceDevice dali2 = At(1024);
            dali2.Open();
            // On the DALI-2 interface the power state shows up in the feature text.
            Assert.Equal(0, dali2.IntegratedPower.PowerSupplyOn());
            Assert.Contains("bus power on,", DaliBusAccess.GetDeviceFeatures(dali2));
            Assert.Equal(0, dali2.IntegratedPower.PowerSupplyOff());
            Assert.Contains("bus power off,", DaliBusAccess.GetDeviceFeatures(dali2));
        }

        [Fact]
        public void D5_InterfaceTextsAndVersions()
        {
            // The type-0 line is not listed, so Opened still finds one device.
            DaliInterfaceDevice device = Opened("interface 1024 20 4711 on\ninterface 7 0 0 none\n");
            Assert.Equal("DALI-2 USB, serial 4711 on port 1024, bus power on, deviceHandle did not change.CallResult: 0",
                DaliBusAccess.GetDeviceFeatures(device));
            // An unknown type comes back as its number in text.
            Assert.Equal(("DALI USB", "DALI-2 USB", "5"),
                (DaliBusAccess.GetInterfaceNameByType(11), DaliBusAccess.GetInterfaceNameByType(20), DaliBusAccess.GetInterfaceNameByType(5)));
            Assert.Equal("Call resulted in 1. Available Ports: 1024", DaliBusAccess.EnumPorts());
            // The server version 403 goes with the "server 4.3" header that Bus writes.
            Assert.Equal((100, 403), (DaliBusAccess.VersionDaliBusAccessDll, DaliBusAccess.VersionDaliBusServer));
            // The text for -3 depends on the call name: plain it is "trash", for OpenPort "no
            // server".
            Assert.Equal(("yes", "trash", "no server", "port closed"), (DaliBusAccess.TranslateDaliAnswer(-1),
                DaliBusAccess.TranslateDaliAnswer(-3), DaliBusAccess.TranslateDaliAnswer(-3, "OpenPort"), DaliBusAccess.TranslateDaliAnswer(0, "ClosePort")));
            // Written without Bus, so the header line is missing.
            File.WriteAllText(busFile, "interface 1024 20 4711 on\n");
            Assert.Equal(-3, DaliBusAccess.VersionDaliBusServer);
        }

        [Fact]
        public void DtrTrackerForgetsAfterAnErrorAndAdvancesAfterNoAnswer()
        {
            // Two gear units share the bus, so a memory write gets no usable answer.
            DaliInterfaceDevice device = Opened("interface 1024 20 1 on\ngear 1\nbank 1 03 00 00 00\ngear 2\nbank 1 03 00 00 00\n");
            device.EnableWriteMemory();
            // The write fails with -3, and the tracker then forgets both DTR0 and DTR1.
            Assert.Equal(-3, device.WriteCell(1, 2, 0x55));
            Assert.Null(SimpleDtrTracker.DTR0);
            Assert.Null(SimpleDtrTracker.DTR1);
            // A write answered by -2 still moves DTR0 one past cell 9, to 10.
            Assert.Equal(-2, device.WriteCell(1, 9, 1));
            Assert.Equal((byte?)10, SimpleDtrTracker.DTR0);
        }

        [Fact]
        public void CommandsNeedAnOpenedDevice()
        {
            // The bus holds the line "gear -".
            Bus("interface 1024 20 1 on\ngear -\n");
            DaliBusAccess.SearchInterfaceDevices();
            DaliInterfaceDevice device = At(1024);
            IntegratedBusPower power = device.IntegratedPower;
            // Before Open, each of these throws.
            foreach (Action command in new Action[] { () => device.Off(), () => device.RecallMax(),
                () => device.IsExactlyOneControlGearConnected(), power.FetchStatus, () => power.PowerSupplyOn() })
            {
                // Assert.Throws demands exactly Exception, not a subclass.
                Assert.Throws<Exception>(command);
            }
            device.Open();
            Assert.True(device.IsExactlyOneControlGearConnected());
            // After Close, commands throw again, while SendData returns -4 instead of throwing.
            device.Close();
            Assert.Throws<Exception>(() => device.Off());
            Assert.Equal(-4, DaliBusAccess.SendData(device, 0xFF, 0x91));

            // Without the server header Open returns -3 and the device stays closed.
            File.WriteAllText(busFile, "interface 1024 20 1 on\ngear -\n");
            Assert.Equal(-3, device.Open());
            Assert.Throws<Exception>(() => device.Off());
        }
    }
}
