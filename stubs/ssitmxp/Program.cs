// Stand-in for the scanner maker's converter ssitmxp.exe, which writes a scanned test's score data
// as the SDR XML text the program reads. The stand-in scanner writes its test files as that XML
// already, so this reads the test file and writes its root element out.
// Called as: ssitmxp.exe "<test file>" "<output file>"
using System.IO;
using System.Xml;

namespace ssitmxp
{
    static class Program
    {
        static void Main(string[] args)
        {
            XmlDocument testFile = new XmlDocument();
            testFile.Load(args[0]);
            File.WriteAllText(args[1], testFile.DocumentElement.OuterXml);
        }
    }
}
