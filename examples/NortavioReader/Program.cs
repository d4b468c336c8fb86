// Discovers the USB readers, connects to the first, runs an inventory and reads and writes blocks of each
// ISO 15693 tag, printing each result. On Linux the reader SDK is the stand-in of stubs/nortavio: the field
// file named on the command line (or in NORTAVIO_FIELD) says which readers and tags are there.
using System;
using System.Runtime.InteropServices;
using NORTAVIO;
using NORTAVIO.TagHandler;

if (args.Length > 0)
    setenv("NORTAVIO_FIELD", args[0], 1);

UsbManager.startDiscover();
var found = new System.Collections.Generic.List<UsbScanInfo>();
for (UsbScanInfo info = UsbManager.popDiscover(); info.isValid(); info = UsbManager.popDiscover())
{
    Console.WriteLine($"USB reader {info.deviceIdToHexString()}: {info.readerTypeToString()}");
    found.Add(info);
}
UsbManager.stopDiscover();
if (found.Count == 0)
{
    Console.WriteLine("no USB reader found");
    return 1;
}

using var reader = new ReaderModule(RequestMode.UniDirectional);
int result = reader.connect(found[0].connector());
Console.WriteLine($"connect: {result} {reader.lastErrorStatusText()}");
if (result != 0)
    return 1;

Hm hm = reader.hm();
Console.WriteLine($"inventory: {ReaderStatus.toString(hm.inventory())}, {hm.itemCount()} tags");
for (ulong i = 0; i < hm.itemCount(); i++)
{
    TagItem item = hm.tagItem(i);
    Console.WriteLine($"tag {item.iddToHexString()}: {TransponderType.toString(item.trType())} {item.manufacturerName()}");
    if (!item.isIso15693())
        continue;
    using ThBase handler = hm.createTagHandler(item);
    var tag = (ThIso15693)handler;
    var info = new ThIso15693.SystemInfo();
    Console.WriteLine($"  {tag.transponderName()}: system info {tag.getSystemInformation(info, true)}, " +
        $"{info.blockCount()} blocks of {info.blockSize()} bytes");
    using var data = new DataBuffer();
    using var security = new DataBuffer();
    result = tag.readMultipleBlocks(0, 2, out ulong blockSize, security, data);
    Console.WriteLine($"  read blocks 0-1: {result} {data.toHexString(" ")} (locked: {security.toHexString()})");
    byte[] bytes = data.data();
    Array.Reverse(bytes);
    result = tag.writeMultipleBlocks(0, 2, blockSize, new DataBuffer(bytes));
    Console.WriteLine($"  write blocks 0-1: {result} {ReaderStatus.toString(result)}");
    tag.readMultipleBlocks(0, 2, out blockSize, security, data);
    Console.WriteLine($"  read blocks 0-1: {data.toHexString(" ")}");
    result = tag.readMultipleBlocks(info.blockCount(), 1, out blockSize, security, data);
    Console.WriteLine($"  read past the last block: {ReaderStatus.toString(result)}, ISO error 0x{tag.lastIsoError():X2}");
}
return 0;

[DllImport("libc")]
static extern int setenv(string name, string value, int overwrite);
