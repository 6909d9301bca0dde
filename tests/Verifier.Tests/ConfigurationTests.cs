/*
 * Tests the configuration layer by writing real XML files under the temp folder and reading them
 * back after the static Configuration is disposed. Most tests copy Default/config.xml from beside
 * the test assembly and prepend an INSTALL element with ALLUSER set to True. They then call
 * Configuration.Initialize, edit through Configuration.Config, Save, and Dispose in a finally
 * block. Setting, SettingFile and ConfigUser are also exercised directly: creating a missing file,
 * reading past trailing text, and round-tripping permission strings.
 */
using System;
using System.IO;
using System.Xml;
using Ixberel.IO.Configuration;
using Xunit;

namespace Verifier.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, so tests sharing Configuration's
    /// static state wait for each other.
    /// </summary>
    [Collection("Statics")]
    public class ConfigurationTests
    {
        private const string Section = "/CONFIG/VERIFIER/TRANSWIN32";
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "ConfigurationTests");

        [Fact]
        public void InitializeRecordsFirstStartAndSaveWritesChanges()
        {
            // An installation for all users works on the given file itself.
            Directory.CreateDirectory(Folder);
            // Each test writes its own file name in the shared folder, so the tests do not
            // overwrite each other's files.
            string file = Path.Combine(Folder, "allusers.xml");
            XmlDocument template = new XmlDocument();
            template.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default", "config.xml"));
            XmlElement install = template.CreateElement("INSTALL");
            install.SetAttribute("ALLUSER", "True");
            // PrependChild makes INSTALL the first child of the document element, ahead of the
            // template's own children.
            template.DocumentElement.PrependChild(install);
            template.Save(file);

            // With false as the third argument, ConfigureFilePath stays the given file, which the
            // next assertion checks. MissingUserConfigurationIsCopiedFromDefault passes true
            // instead and gets a per-user copy.
            Configuration.Initialize(file, Section, false, false);
            try
            {
                Assert.Equal(file, Configuration.ConfigureFilePath);
                Assert.Equal(Environment.UserName, Configuration.User.UserName);
                // EditAttribute writes to KeyNode, so KeyNode must point at DEVICES first for TEST
                // to land there.
                Configuration.Config.KeyNode = Configuration.Config["DEVICES"];
                Configuration.Config.EditAttribute("TEST", "42");
                Configuration.Save("Test", "");
            }
            finally
            {
                // Disposing in finally releases the static configuration even when an assertion
                // fails, so the next test can call Initialize again.
                Configuration.Dispose();
            }

            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            // These checks read the file only after Dispose, so they see only what reached the
            // disk.
            Assert.Equal("False", saved.SelectSingleNode(Section + "/INSTALL/@FIRSTSTART").Value);
            Assert.Equal("42", saved.SelectSingleNode(Section + "/DEVICES/@TEST").Value);
            Assert.NotNull(saved.SelectSingleNode(Section + "/USERS/USER[@NAME='Standard']/DOCUMENTS"));
        }

        [Fact]
        public void FailedSaveKeepsTheChangesSavedBefore()
        {
            Directory.CreateDirectory(Folder);
            string file = Path.Combine(Folder, "failedsave.xml");
            XmlDocument template = new XmlDocument();
            template.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default", "config.xml"));
            XmlElement install = template.CreateElement("INSTALL");
            install.SetAttribute("ALLUSER", "True");
            template.DocumentElement.PrependChild(install);
            template.Save(file);

            Configuration.Initialize(file, Section, false, false);
            try
            {
                Configuration.Config.KeyNode = Configuration.Config["DEVICES"];
                Configuration.Config.EditAttribute("TEST", "42");
                // This first save succeeds and puts TEST=42 on disk before the failing save is
                // tried.
                Configuration.Save("Test", "");
                // A folder where the file was makes the next save fail.
                File.Delete(file);
                Directory.CreateDirectory(file);
                Assert.ThrowsAny<Exception>(() => Configuration.Save("Test", ""));
                // After the failed save, the value set before it is still held in memory.
                Assert.Equal("42", Configuration.Config["DEVICES"].Attributes["TEST"].Value);
            }
            finally
            {
                // Removing the directory lets a later run write the file at this path again.
                if (Directory.Exists(file))
                    Directory.Delete(file);
                Configuration.Dispose();
            }
        }

        [Fact]
        public void MissingFileIsCreatedWithTheWholeSection()
        {
            Directory.CreateDirectory(Folder);
            string file = Path.Combine(Folder, "created.xml");
            File.Delete(file);
            // The using block disposes the Setting at the end of the test; a non-null Root shows
            // the section was built for a file that did not exist.
            using (Setting setting = new Setting(file, Section))
            {
                Assert.NotNull(setting.Root);
            }
        }

        [Fact]
        public void MissingUserConfigurationIsCopiedFromDefault()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run gets a fresh, empty
            // folder.
            string appData = Path.Combine(Folder, Guid.NewGuid().ToString("N"));
            // On Unix, XDG_CONFIG_HOME sets the per-user config folder; the old value is restored
            // in finally.
            string oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            try
            {
                Configuration.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"), Section, true, false);
                // GetFullPath normalizes the path before the prefix check against the redirected
                // folder.
                Assert.StartsWith(appData, Path.GetFullPath(Configuration.ConfigureFilePath));
                Assert.True(File.Exists(Configuration.ConfigureFilePath));
                Assert.NotNull(Configuration.Config["USERS"].SelectSingleNode("USER[@NAME='Default']"));
            }
            finally
            {
                Configuration.Dispose();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldAppData);
            }
        }

        [Fact]
        public void TextAfterTheRootIsDroppedOutsideStrictMode()
        {
            Directory.CreateDirectory(Folder);
            string file = Path.Combine(Folder, "trailing.xml");
            File.WriteAllText(file, "<CONFIG><A /></CONFIG>garbage");

            // Loading must not throw on the text after the closing root tag.
            SettingFile setting = new SettingFile(file);

            Assert.NotNull(setting.Document.DocumentElement["A"]);
        }

        [Fact]
        public void PermissionsAreStoredEncrypted()
        {
            string value = "";
            // The XML is converted to the stored string form; document and node start null and are
            // filled through ref by the reverse call.
            ConfigUser.ConvertFromXmlStringToPMValueString("<ADMIN VALUE=\"1\" />", ref value);
            XmlDocument document = null;
            XmlNode node = null;

            ConfigUser.ConvertFromPMValueStringToXml(ref document, ref node, value);
            // The stored string must not carry the element name as plain text, while the round
            // trip gives back the exact XML.
            Assert.DoesNotContain("ADMIN", value);
            Assert.Equal("<ADMIN VALUE=\"1\" />", node.InnerXml);

            // A base64 string that the conversion never produced gives an empty node rather than
            // an exception.
            ConfigUser.ConvertFromPMValueStringToXml(ref document, ref node, "dGFtcGVyZWQ=");
            Assert.Equal("", node.InnerXml);
        }
    }
}
