/*
 * Writes a small two-language dictionary to a temp folder and checks the order in which keys are
 * looked up: current language, links, English, then the caller's default, with message IDs
 * appended on request. The shipped index beside the binaries is also loaded, and an index without
 * a DICTIONARY root must fail. The Statics collection keeps these tests from running in parallel
 * with other tests that share static state.
 */
using System;
using System.Globalization;
using System.IO;
using Ixberel.IO.Localization;
using Xunit;

namespace Verifier.Tests
{
    [Collection("Statics")]
    public class LocalizationTests
    {
        private static string WriteIndex(string folder)
        {
            Directory.CreateDirectory(folder);
            // The index maps LCID 1033 and 1031 to en.xml and de.xml in the same folder. In
            // de.xml, Form.Open has an ID and Form.Save is a LINK to Form.Open.
            File.WriteAllText(Path.Combine(folder, "index.xml"),
                "<DICTIONARY><INDEX><ITEM LCID=\"1033\" NAME=\"English\" FILE=\"en.xml\"/><ITEM LCID=\"1031\" NAME=\"Deutsch\" FILE=\"de.xml\"/></INDEX></DICTIONARY>");
            File.WriteAllText(Path.Combine(folder, "en.xml"),
                "<DICTIONARY><LANGUAGE LCID=\"1033\" NAME=\"English\"><ITEM KEY=\"Form.Open\" VALUE=\"Open\"/><ITEM KEY=\"MorpheusHostForm.CloseAllDriver\" VALUE=\"Close All PC Driver\"/></LANGUAGE></DICTIONARY>");
            File.WriteAllText(Path.Combine(folder, "de.xml"),
                "<DICTIONARY><LANGUAGE LCID=\"1031\" NAME=\"Deutsch\"><ITEM KEY=\"Form.Open\" VALUE=\"Öffnen\" ID=\"E12\"/><ITEM KEY=\"Form.Save\" LINK=\"Form.Open\"/></LANGUAGE></DICTIONARY>");
            return Path.Combine(folder, "index.xml");
        }

        [Fact]
        public void TranslatesInCurrentLanguageThenEnglishThenDefault()
        {
            Localizator.LanguageIndexFile = WriteIndex(Path.Combine(Path.GetTempPath(), "LocalizationTests"));
            Localizator.Dictionary.CurrentLanguage = new CultureInfo(1031);

            Assert.Equal("Öffnen", Localizator.Translate("Form.Open", "x"));
            // Form.Save has no VALUE of its own, so it resolves through its LINK to the German
            // text of Form.Open.
            Assert.Equal("Öffnen", Localizator.Translate("Form.Save", "x"));
            // English comes from the first index file loaded in the process; the shipped one holds the same text.
            Assert.Equal("Close All PC Driver", Localizator.Translate("MorpheusHostForm.CloseAllDriver", "x"));
            // The key is missing from both languages, so the default argument is returned.
            Assert.Equal("Default", Localizator.Translate("Form.Missing", "Default"));
            // The suffix follows the text, then a line break and the entry's ID in brackets.
            Assert.Equal("Öffnen!\n[E12]", Localizator.TranslateWithMessageID("Form.Open", "x", "!"));
        }

        [Fact]
        public void ShippedIndexLoadsEnglish()
        {
            TranslatorDictionary dictionary = new TranslatorDictionary(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language", "index.xml"));
            dictionary.CurrentLanguage = new CultureInfo(1033);
            bool found = false;

            Assert.Equal("Close {0}", dictionary.Translate("MorpheusHostForm.menuNotify.menuContextNotifyClose", "x", ref found));
            Assert.True(found);
            // Assert.Throws needs exactly Exception, so the setter must throw that type for LCID
            // 1036.
            Assert.Throws<Exception>(() => dictionary.CurrentLanguage = new CultureInfo(1036));
        }

        [Fact]
        public void IndexWithoutDictionaryRootIsRejected()
        {
            string file = Path.Combine(Path.GetTempPath(), "LocalizationTestsBadIndex.xml");
            File.WriteAllText(file, "<INDEX><ITEM LCID=\"1033\" FILE=\"en.xml\"/></INDEX>");

            Assert.Throws<Exception>(() => new TranslatorDictionary(file));
        }
    }
}
