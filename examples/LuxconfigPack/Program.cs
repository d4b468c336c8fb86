// Packs the C# script named on the command line into a .luxconfig beside it, opens that again
// and prints what it holds.
using System;
using System.IO;
using LuxconfigFileSupport;

if (args.Length < 1)
{
    Console.WriteLine("usage: LuxconfigPack <script.cs> [target device] [comment]");
    return 1;
}

var script = ScriptFileWrapper.CreateFromFile(args[0]);
string target = Path.ChangeExtension(args[0], ".luxconfig");
LuxconfigFileWrapper.CreateFromData(script.PlainScript, args.Length > 1 ? args[1] : "", args.Length > 2 ? args[2] : "", "")
    .SaveToFile(target);

var packed = ScriptFileWrapper.CreateFromFile(target);
Console.WriteLine($"File:          {packed.FullPath}");
Console.WriteLine($"Name:          {packed.BeautifiedFileName}");
Console.WriteLine($"Target device: {packed.TargetDevice}");
Console.WriteLine($"Comment:       {packed.Comment}");
Console.WriteLine($"Created:       {packed.CreationTime:o}");
Console.WriteLine($"Same script:   {packed.PlainScript == script.PlainScript}");
Console.WriteLine(packed.PlainScript);
return 0;
