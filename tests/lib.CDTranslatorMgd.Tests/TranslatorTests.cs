/*
 * Checks that the translator chooses its dictionary from a Language.set file in the folder set as
 * Session.CDPath. With no file, with a module that ships no dictionary, or with the lowercase code
 * eng, the Italian key comes back unchanged. With ENG, the English text comes back.
 */
using System.IO;
using CadDrawing;
using Quatania.CDTranslatorMgd;
using Xunit;

namespace Translator.Tests
{
    public class TranslatorTests
    {
        [Fact]
        public void LanguageSetInTheInstallFolderChoosesTheDictionary()
        {
            // The trailing separator is needed because Language.set is later added to the path by
            // plain string concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "cdtr-" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // Session.CDPath is static, so the finally block resets it to null; otherwise later
            // tests would still read this folder after it is deleted.
            Session.CDPath = dir;
            try
            {
                string dll = "lib.CDTranslatorMgd.Tests.dll";
                // no Language.set: Italian, the key itself
                Assert.Equal("Punto di inserimento", IDizionarioFactoryMgd.getFactory().getDizionario(dll).TrMsg("Punto di inserimento"));

                File.WriteAllText(dir + "Language.set", "ENG\n");
                IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario(dll);
                Assert.Equal("Insertion point", diz.TrMsg("Punto di inserimento"));
                Assert.Equal("New\nline", diz.TrMsg("Riga\nnuova"));
                // A key missing from the dictionary comes back unchanged, and null stays null.
                Assert.Equal("Non tradotto", diz.TrMsg("Non tradotto"));
                Assert.Null(diz.TrMsg(null));
                // a module that ships no dictionary keeps the Italian text
                Assert.Equal("Punto di inserimento", IDizionarioFactoryMgd.getFactory().getDizionario("nessuno.dll").TrMsg("Punto di inserimento"));

                File.WriteAllText(dir + "Language.set", "eng\n");
                Assert.Equal("Punto di inserimento", IDizionarioFactoryMgd.getFactory().getDizionario(dll).TrMsg("Punto di inserimento"));
            }
            finally
            {
                Session.CDPath = null;
                Directory.Delete(dir, true);
            }
        }
    }
}
