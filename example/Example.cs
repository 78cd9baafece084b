/*
 * Reads one image in English, optionally setting an engine variable first, and prints the mean
 * confidence, returning 1 when the image can't be read.
 */
#:project ../src/TessNet.csproj
using MyTools;

// dotnet run example/Example.cs -- IMAGE [VARIABLE VALUE]
TessNet tess = new TessNet(null, "eng");
if (args.Length > 2)
    Console.WriteLine(args[1] + (tess.SetVariable(args[1], args[2]) ? " set" : " refused"));
tess.SetPageSegMode(PageSegMode.PSM_AUTO);
tess.SetAccuracyVSpeed(AccuracyVSpeed.AVS_MOST_ACCURATE);
if (!tess.ProcessPages(args[0]))
{
    Console.WriteLine("Can't read " + args[0]);
    return 1;
}
Console.WriteLine("Mean confidence: " + tess.MeanTextConf());
return 0;
