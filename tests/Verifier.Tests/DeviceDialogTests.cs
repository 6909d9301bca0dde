/*
 * Opens the device dialogs one at a time, without a device. Each dialog gets the XML a device
 * would send; the test drives its controls by name as a user would and then checks the XML it
 * hands back. The constructor copies the default config.xml into a per-test folder and initializes
 * the static configuration from that copy; Dispose releases it and deletes the folder. Edit wraps
 * the show, edit, OK and read-back cycle. Answering runs an action while a timer answers the
 * message boxes and file dialogs it raises. Find, Click, All and Node locate controls by name,
 * type or tree tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ixberel.IO.Configuration;
using Verifier.Device;
using Xunit;

namespace Verifier.Tests
{
    // The device dialogs, opened as 014's MorpheusDeviceDocument opens them, with the XML the
    // device sends.
    [Collection("Statics")]
    public class DeviceDialogTests : IDisposable
    {
        /// <summary>
        /// A new GUID subfolder for each test instance; Dispose deletes it together with the copied
        /// configuration and any profile files written into it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "DeviceDialogTests", Guid.NewGuid().ToString("N"));

        public DeviceDialogTests()
        {
            // The tests work on a copy, so the default config.xml next to the assembly is never
            // changed.
            Directory.CreateDirectory(_folder);
            string file = Path.Combine(_folder, "config.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Default", "config.xml"), file);
            Configuration.Initialize(file, "/CONFIG/VERIFIER/TRANSWIN32", false, false);
        }

        public void Dispose()
        {
            // Releases the static configuration first, then removes the folder with everything
            // written into it.
            Configuration.Dispose();
            Directory.Delete(_folder, true);
        }

        private static XmlDocument Xml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // The XML declaration is prepended so callers pass only element markup; a second
            // declaration inside the argument would make LoadXml throw.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml);
            return doc;
        }

        private static string Base64(string text)
        {
            // User and profile names in the device XML are Base64 of UTF-8, and this builds them
            // both for input and for expected values.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches the whole control tree under parent; Single fails the test if the name is
            // missing or appears more than once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Flattens the control tree depth-first, each control before its children, for
            // searches by type rather than by name.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // Runs the action and answers every message box that comes up meanwhile; returns their
        // texts. A file dialog gets the file name given.
        private static List<string> Answering(DialogResult answer, Action action, string file = null)
        {
            List<string> texts = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            // A WinForms Timer ticks on the UI thread, so it keeps running inside a modal box's
            // message loop while action is blocked and can answer that box.
            Timer driver = new Timer { Interval = 100 };
            driver.Tick += (s, e) =>
            {
                // answered.Add lets each form through only once. ToList copies the matches before
                // any of them closes. A form of any other type is removed from answered again, so
                // it is looked at afresh on later ticks.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => DeviceSessionTests.Shown(f) && answered.Add(f)).ToList())
                {
                    // A form of exactly the Form type is treated as a message box: its RichTextBox
                    // text is recorded, and setting DialogResult closes it with the given answer.
                    if (box.GetType() == typeof(Form))
                    {
                        texts.Add(box.Controls.OfType<RichTextBox>().Single().Text);
                        box.DialogResult = answer;
                    }
                    else if (box.GetType().Name == "DialogForm")
                    {
                        // A file dialog is recognized by its type name. Its one editable combo box
                        // receives the file name, and its Save or Open button is then pressed.
                        All(box).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        DeviceSessionTests.Press(All(box).OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open"));
                    }
                    else
                        answered.Remove(box);
                }
            };
            driver.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing the timer in finally stops it even when action throws, so it cannot
                // answer boxes raised later.
                driver.Dispose();
            }
            return texts;
        }

        // Shows the dialog on the device's XML, lets edit change it, presses OK and hands back
        // what the dialog wrote.
        private static XmlDocument Edit<T>(T dialog, string xml, Action<T> edit) where T : Form
        {
            XmlDocument config = Xml(xml);
            using (dialog)
            {
                // Config is read and written by reflection, so one helper serves every dialog that
                // has a property of that name.
                dialog.GetType().GetProperty("Config").SetValue(dialog, config);
                // Show opens the dialog modeless, so edit can change its controls while the test
                // keeps running.
                dialog.Show();
                edit(dialog);
                Click(dialog, "buttonOK");
                // Fails the test if the dialog did not accept OK.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // Config is read after OK, so it holds what the dialog wrote when accepting; it is
                // returned before using disposes the dialog.
                return (XmlDocument)dialog.GetType().GetProperty("Config").GetValue(dialog);
            }
        }

        /// <summary>
        /// {0} is the Base64 name of the active user, who is also listed as a type-2 user; a type-0
        /// user and a type-3 user follow, both in ASCII encoding.
        /// </summary>
        private const string Users =
            "<VERIFIER><USERLIST><ACTIVEUSER ENCODE=\"Utf8\" NAME=\"{0}\" TYPE=\"2\"/><USER ENCODE=\"Utf8\" NAME=\"{0}\" TYPE=\"2\"/>" +
            "<USER ENCODE=\"ASCII\" NAME=\"ben\" TYPE=\"0\"/><USER ENCODE=\"ASCII\" NAME=\"sam\" TYPE=\"3\"/></USERLIST></VERIFIER>";

        [Fact]
        public void AnOperatorOrAdministratorLogsInAndAnEmptyNameIsRefused()
        {
            // 014 opens the login when user management is to be activated.
            using (UserLoginDialog dialog = new UserLoginDialog(true))
            {
                // Reload is called after Config is set, so the user list is taken from this XML.
                dialog.Config = Xml(string.Format(Users, Base64("anna")));
                dialog.Reload();
                dialog.Show();
                ComboBox names = Find<ComboBox>(dialog, "comboBoxUserName");
                // Only the type-2 and type-0 users are offered, in document order; the type-3 user
                // is left out.
                Assert.Equal(new[] { "anna", "ben" }, names.Items.Cast<string>());
                names.SelectedItem = "anna";
                // The password is typed with spaces around it, and the expected value below shows
                // that they are trimmed.
                Find<TextBox>(dialog, "textBoxPassword").Text = " 1234 ";
                Click(dialog, "buttonLogin");

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // The encoding handed back is the one from the chosen user's entry.
                Assert.Equal(new[] { "anna", "1234", "Utf8" }, new[] { dialog.UserName, dialog.PassWord, dialog.Encodings });
            }

            // Above ten users the name is typed; an empty one does not close the dialog.
            StringBuilder many = new StringBuilder("<VERIFIER><USERLIST>");
            for (int i = 0; i < 11; i++)
                many.AppendFormat("<USER ENCODE=\"Utf8\" NAME=\"{0}\" TYPE=\"0\"/>", Base64("user" + i));
            using (UserLoginDialog dialog = new UserLoginDialog(true))
            {
                dialog.Config = Xml(many + "</USERLIST></VERIFIER>");
                dialog.Reload();
                dialog.Show();
                // Pressing login with no name typed raises exactly one box, answered with OK, and
                // the dialog stays open.
                List<string> shown = Answering(DialogResult.OK, () => Click(dialog, "buttonLogin"));

                Assert.Equal(new[] { "User name should not be empty!" }, shown);
                Assert.True(dialog.Visible);
            }
        }

        [Fact]
        public void ANewUserIsHandedOnOnlyWithANameAndTwoMatchingNumericPasswords()
        {
            using (ManageUserDialog dialog = new ManageUserDialog(false))
            {
                dialog.Config = Xml(string.Format(Users, Base64("anna")));
                dialog.Show();
                // The three USER entries appear; the ACTIVEUSER entry does not add a fourth row.
                Assert.Equal(3, Find<ListView>(dialog, "listViewUsers").Items.Count);
                Click(dialog, "buttonAddUser");
                TextBox name = Find<TextBox>(dialog, "textBoxNewUserName");
                TextBox password = Find<TextBox>(dialog, "textBoxNewPassword");
                TextBox repeat = Find<TextBox>(dialog, "textBoxRepeatNewPassWord");

                // Three presses inside one Answering call: an empty name, a non-numeric password
                // and a repeat that does not match each raise their own message, in that order.
                List<string> shown = Answering(DialogResult.OK, () =>
                {
                    Click(dialog, "buttonOK");
                    name.Text = "carl";
                    password.Text = "12ab";
                    repeat.Text = "12ab";
                    Click(dialog, "buttonOK");
                    password.Text = "1234";
                    repeat.Text = "1243";
                    Click(dialog, "buttonOK");
                });
                Assert.Equal(new[] { "User name should not be empty!", "Password must be all numeric chars!", "The two new passwords are not identical!" }, shown);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);

                // With equal numeric passwords, the same press is accepted and closes the dialog
                // with OK.
                password.Text = "1234";
                repeat.Text = "1234";
                Click(dialog, "buttonOK");
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(ManageUserDialogAction.AddUser, dialog.DlgAction);
                // Exactly one user is handed back, with the typed name and password and the
                // simple-user type.
                User added = dialog.ActionUsers.Single();
                Assert.Equal(new[] { "carl", "1234" }, new[] { added.Name, added.Password });
                Assert.Equal(UserType.SimpleUser, added.UserType);
            }
        }

        [Fact]
        public void DecodingControlPrinterAndSpecDialogsWriteTheirEditsIntoTheDevicesXml()
        {
            // The dialog starts with left-to-right reading and negative symbols off, and the edits
            // flip both settings.
            XmlDocument decoding = Edit(new ConfigDecodingDialog(),
                "<VERIFIER><CONFIGDECODE><DECODING DEFAULTDIRECTION=\"1\" TRYREVERSE=\"0\" TRYINVERS=\"0\"/></CONFIGDECODE></VERIFIER>", d =>
                {
                    Assert.True(Find<RadioButton>(d, "radioGlobalReadDirectionLeftToRight").Checked);
                    Find<RadioButton>(d, "radioGlobalReadDirectionRightToLeft").Checked = true;
                    Find<CheckBox>(d, "checkDecodeNegativeSymbol").Checked = true;
                });
            // Right-to-left writes DEFAULTDIRECTION 0 and the negative-symbol box writes TRYINVERS
            // 1, while TRYREVERSE keeps its 0; the whole element is compared, so attribute order
            // counts too.
            Assert.Equal("<DECODING DEFAULTDIRECTION=\"0\" TRYREVERSE=\"0\" TRYINVERS=\"1\" />", decoding.SelectSingleNode("//DECODING").OuterXml);

            XmlDocument control = Edit(new ConfigControlDialog(),
                "<VERIFIER><CONFIGCONTROL><CONTROL MULTIRESULTSIZE=\"14\" COUNTUNDECODED=\"0\"/></CONFIGCONTROL></VERIFIER>", d =>
                {
                    NumericUpDown size = Find<NumericUpDown>(d, "numericUpDownMultiResultSize");
                    // The XML holds 14, but the control shows 10.
                    Assert.Equal(10, size.Value);
                    size.Value = 5;
                    Find<CheckBox>(d, "checkCountUndecoded").Checked = true;
                });
            XmlElement controlNode = (XmlElement)control.SelectSingleNode("//CONTROL");
            // TRIGGER was not in the input yet comes back as 0, so the dialog writes this
            // attribute even when it read none.
            Assert.Equal(new[] { "5", "1", "0" }, new[] { controlNode.GetAttribute("MULTIRESULTSIZE"), controlNode.GetAttribute("COUNTUNDECODED"), controlNode.GetAttribute("TRIGGER") });

            XmlDocument printer = Edit(new ConfigDevicePrinterDialog(),
                "<VERIFIER><CONFIGPRINTER><PRINTCONFIG><SINGLESCAN ISO=\"1\" OPTIONAL=\"0\" TABLE=\"0\" GRAPHICS=\"0\"/>" +
                "<MULTISCAN><IS INDEX=\"1\" ISO=\"0\" OPTIONAL=\"0\" TABLE=\"1\" GRAPHICS=\"0\"/></MULTISCAN></PRINTCONFIG></CONFIGPRINTER></VERIFIER>", d =>
                {
                    // TABLE 1 on multiscan entry 1 ticks the second detail-table box.
                    Assert.True(Find<CheckBox>(d, "checkBoxDetailTable2").Checked);
                    Find<CheckBox>(d, "checkRefletanceGraphics").Checked = true;
                    Find<CheckBox>(d, "checkBoxISOANSI2").Checked = true;
                });
            // The graphics box writes GRAPHICS 1 on the single scan, and the ISO/ANSI box writes
            // ISO 1 on multiscan entry 1.
            Assert.Equal("1", printer.SelectSingleNode("//SINGLESCAN/@GRAPHICS").Value);
            Assert.Equal("1", printer.SelectSingleNode("//IS[@INDEX='1']/@ISO").Value);

            // The job dialog gives the code specification with CONFIGVERIFY, the difference
            // specification alone.
            const string spec = "<CONFIGCODESPEC><NOMINAL GRADE=\"25\"/><SC ACTION=\"15\" ERRMAX=\"200\" ERRMIN=\"80\" MASK=\"51\"/></CONFIGCODESPEC>";
            XmlDocument codeSpec = Edit(new ConfigCodeSpecDialog(),
                "<VERIFIER>" + spec + "<CONFIGVERIFY><GENERAL ANSI=\"0\" COORD_TRANS=\"0\"/><DETAIL RELATIV=\"1\" ROUNDING=\"1\"/></CONFIGVERIFY></VERIFIER>", d =>
                {
                    NumericUpDown grade = Find<NumericUpDown>(d, "numericUpDownSelectedGrade");
                    // Grades are kept times ten: GRADE 25 shows as 2.5, and 3.5 typed is written
                    // back as 35.
                    Assert.Equal(2.5m, grade.Value);
                    grade.Value = 3.5m;
                    Find<ComboBox>(d, "comboBoxEvaluationType").SelectedIndex = 1;
                    Find<CheckBox>(d, "checkBoxCoordinateTransformation").Checked = true;
                });
            // Evaluation type index 1 writes ANSI 1, and the coordinate-transformation box writes
            // COORD_TRANS 1.
            Assert.Equal("35", codeSpec.SelectSingleNode("//NOMINAL/@GRADE").Value);
            Assert.Equal("1", codeSpec.SelectSingleNode("//GENERAL/@ANSI").Value);
            Assert.Equal("1", codeSpec.SelectSingleNode("//GENERAL/@COORD_TRANS").Value);

            XmlDocument diffSpec = Edit(new ConfigDiffSpecDialog(), "<VERIFIER>" + spec + "</VERIFIER>", d =>
            {
                Find<CheckBox>(d, "checkBoxUserMax").Checked = true;
                Find<NumericUpDown>(d, "numericUpDownMax").Value = 60;
            });
            XmlElement sc = (XmlElement)diffSpec.SelectSingleNode("//SC");
            // SC limits are stored at twice the shown value: a user maximum of 60 is written as
            // ERRMAX 120, just as 200 and 80 show as 100 and 40 in the next test.
            Assert.Equal("120", sc.GetAttribute("ERRMAX"));
        }

        private static TreeNode Node(Control parent, string tag)
        {
            // Looks only at top-level nodes and matches on the Tag string; Single fails if no
            // node, or more than one, carries the tag.
            return Find<TreeView>(parent, "treeViewParameters").Nodes.Cast<TreeNode>().Single(n => (string)n.Tag == tag);
        }

        // SC has only the user maximum, EC only the user minimum; BAR's limits are 1 mil (25.4 µm).
        private const string UserLimits = "<CONFIGCODESPEC><NOMINAL GRADE=\"25\"/><BAR ACTION=\"1\" ERRMAX=\"25400\" ERRMIN=\"-25400\" MASK=\"12\"/>" +
            "<SC ACTION=\"1\" ERRMAX=\"200\" ERRMIN=\"80\" MASK=\"4\"/><EC ACTION=\"1\" ERRMAX=\"180\" ERRMIN=\"60\" MASK=\"8\"/></CONFIGCODESPEC>";

        [Fact]
        public void EachParameterKeepsItsOwnUserLimitsInTheSpecAndDetailedPages()
        {
            XmlDocument codeSpec = Edit(new ConfigCodeSpecDialog(),
                "<VERIFIER>" + UserLimits + "<CONFIGVERIFY><GENERAL ANSI=\"0\"/><DETAIL RELATIV=\"1\" ROUNDING=\"1\"/></CONFIGVERIFY></VERIFIER>", d =>
                {
                    Find<TreeView>(d, "treeViewParameters").SelectedNode = Node(d, "SC");
                    // SC's stored ERRMAX 200 and ERRMIN 80 show as 100 and 40.
                    Assert.Equal(new[] { 100m, 40m }, new[] { Find<NumericUpDown>(d, "numericUpDownMax").Value, Find<NumericUpDown>(d, "numericUpDownMin").Value });
                    Find<TreeView>(d, "treeViewParameters").SelectedNode = Node(d, "EC");
                    // SC has the user-maximum box ticked, and moving to EC must clear it rather
                    // than carry it over.
                    Assert.False(Find<CheckBox>(d, "checkBoxUserMax").Checked);
                });
            // Both masks come back as they were read, so visiting SC and then EC leaves each one's
            // user bits untouched.
            Assert.Equal(new[] { "4", "8" }, new[] { codeSpec.SelectSingleNode("//SC/@MASK").Value, codeSpec.SelectSingleNode("//EC/@MASK").Value });

            // The detailed page shows BAR in mil; the unit then goes to micrometres.
            XmlDocument evaluation = Edit(new ConfigEvaluationDialog { IsDetailed = true },
                "<VERIFIER><CONFIGVERIFY><GENERAL ANSI=\"0\" USESYMBOLOGYMODSIZEACTION=\"0\"/><DETAIL UNIT=\"1\" RELATIV=\"0\"/></CONFIGVERIFY>" + UserLimits + "</VERIFIER>", d =>
                {
                    // The tab switches move focus between pages; the unit box is cleared on page 0
                    // before the parameters are visited on page 1.
                    TabControl tabs = Find<TabControl>(d, "tabControlConfig");
                    tabs.SelectedIndex = 1;
                    tabs.SelectedIndex = 0;
                    Find<CheckBox>(d, "checkUnitMil").Checked = false;
                    tabs.SelectedIndex = 1;
                    Find<TreeView>(d, "treeViewParameters").SelectedNode = Node(d, "SC");
                    Find<TreeView>(d, "treeViewParameters").SelectedNode = Node(d, "EC");
                    d.ValidateChildren();
                });
            // 25400 µm is the 1 mil BAR limit, and after the unit change to micrometres the stored
            // value is still 25400; it is parsed with the invariant culture, so a decimal form
            // would also compare.
            Assert.Equal(25400m, decimal.Parse(evaluation.SelectSingleNode("//BAR/@ERRMAX").Value, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("8", evaluation.SelectSingleNode("//EC/@MASK").Value);
        }

        // SC is on and EC off; moving from SC to EC shows EC as Off and leaves it off.
        [Fact]
        public void AParameterThatIsOffStaysOffAfterOneThatIsOnInTheSpecAndDetailedPages()
        {
            const string actions = "<CONFIGCODESPEC><NOMINAL GRADE=\"25\"/><SC ACTION=\"127\" ERRMAX=\"200\" ERRMIN=\"80\" MASK=\"0\"/>" +
                "<EC ACTION=\"1\" ERRMAX=\"180\" ERRMIN=\"60\" MASK=\"0\"/></CONFIGCODESPEC>";
            XmlDocument codeSpec = Edit(new ConfigCodeSpecDialog(),
                "<VERIFIER>" + actions + "<CONFIGVERIFY><GENERAL ANSI=\"0\"/><DETAIL RELATIV=\"1\" ROUNDING=\"1\"/></CONFIGVERIFY></VERIFIER>", d =>
                {
                    Find<TreeView>(d, "treeViewParameters").SelectedNode = Node(d, "SC");
                    Find<TreeView>(d, "treeViewParameters").SelectedNode = Node(d, "EC");
                    // EC's ACTION 1 is shown as Off even right after SC with ACTION 127.
                    Assert.Equal("Off", Find<ComboBox>(d, "comboBoxAction").SelectedItem);
                });
            // Neither action is changed by moving between the parameters.
            Assert.Equal(new[] { "127", "1" }, new[] { codeSpec.SelectSingleNode("//SC/@ACTION").Value, codeSpec.SelectSingleNode("//EC/@ACTION").Value });

            XmlDocument evaluation = Edit(new ConfigEvaluationDialog { IsDetailed = true },
                "<VERIFIER><CONFIGVERIFY><GENERAL ANSI=\"0\" USESYMBOLOGYMODSIZEACTION=\"0\"/><DETAIL UNIT=\"0\" RELATIV=\"1\"/></CONFIGVERIFY>" + actions + "</VERIFIER>", d =>
                {
                    Find<TabControl>(d, "tabControlConfig").SelectedIndex = 1;
                    Find<TreeView>(d, "treeViewParameters").SelectedNode = Node(d, "SC");
                    Find<TreeView>(d, "treeViewParameters").SelectedNode = Node(d, "EC");
                    Assert.Equal("Off", Find<ComboBox>(d, "comboBoxAction").SelectedItem);
                    d.ValidateChildren();
                });
            // The detailed evaluation page keeps both actions as well.
            Assert.Equal(new[] { "127", "1" }, new[] { evaluation.SelectSingleNode("//SC/@ACTION").Value, evaluation.SelectSingleNode("//EC/@ACTION").Value });
        }

        // Without GB/T the 2016 standard is the third item, yet it reads and writes code 3.
        [Fact]
        public void TheIso2016StandardKeepsItsCodeWhenGbtIsNotOffered()
        {
            const string general = "<VERIFIER><CONFIGVERIFY><GENERAL ANSI=\"3\" ISO15416_2016=\"1\" USESYMBOLOGYMODSIZEACTION=\"0\"/><DETAIL UNIT=\"0\" RELATIV=\"1\" ROUNDING=\"1\"/></CONFIGVERIFY>" +
                "<CONFIGCODESPEC><NOMINAL GRADE=\"25\"/></CONFIGCODESPEC></VERIFIER>";
            XmlDocument codeSpec = Edit(new ConfigCodeSpecDialog(), general, d =>
                Assert.Equal("ISO/IEC 15416:2016", Find<ComboBox>(d, "comboBoxEvaluationType").SelectedItem));
            // The code read, 3, is the one written back, not the item's position in the list.
            Assert.Equal("3", codeSpec.SelectSingleNode("//GENERAL/@ANSI").Value);

            XmlDocument evaluation = Edit(new ConfigEvaluationDialog(), general, d =>
            {
                Assert.Equal("ISO/IEC 15416:2016", Find<ComboBox>(d, "comboBoxEvaluationType").SelectedItem);
                d.ValidateChildren();
            });
            // The evaluation dialog writes the same code 3.
            Assert.Equal("3", evaluation.SelectSingleNode("//GENERAL/@ANSI").Value);
        }
    
        [Fact]
        public void SymbologyOrderAndASymbologysSettingsAndTheEvaluationPagesAreWrittenBack()
        {
            const string verify = "<CONFIGVERIFY><GENERAL ANSI=\"0\" USESYMBOLOGYMODSIZEACTION=\"0\"/><DETAIL UNIT=\"0\"/>" +
                "<CODES><CODE2OF5INT CHECKDIGIT=\"0\" ANSI=\"0\"/></CODES></CONFIGVERIFY>";
            // VerifierVersion is static and is set before the dialog is built; the Code 39 test
            // sets it the same way.
            ConfigSymbologiesDialog.VerifierVersion = new Version(1, 2, 0, 0);
            XmlDocument symbologies = Edit(new ConfigSymbologiesDialog(),
                "<VERIFIER><CONFIGDECODE><DECODING ORDERSELECT=\"1\"/><AVAILABLECODES>101;104;122;</AVAILABLECODES>" +
                "<SINGLEORDER>101;</SINGLEORDER><MATCHORDER>101;122;</MATCHORDER><DEFAULTMATCHORDER>101;104;122;</DEFAULTMATCHORDER>" +
                "<CODEORDER>101;104;122;</CODEORDER><CODES><EAN ADDONS=\"0\"/></CODES></CONFIGDECODE>" + verify + "</VERIFIER>", d =>
                {
                    ListView active = Find<ListView>(d, "listActiveSymbologies");
                    // The symbology is read from each item's Tag through reflection on its
                    // Symbology property.
                    ListViewItem twoOfFive = active.Items.Cast<ListViewItem>().Single(i => i.Tag.GetType().GetProperty("Symbology").GetValue(i.Tag).Equals(Verifier.SymbolResult.Symbologies.Code_2of5_INT));
                    // Clearing first leaves the 2 of 5 item as the only selection.
                    active.SelectedItems.Clear();
                    twoOfFive.Selected = true;
                    Control page = All(d).Single(c => c.GetType().Name == "ConfigSymbologyCode2of5IntControl");
                    Find<RadioButton>(page, "radioCheckDigitModulo10").Checked = true;
                    Find<CheckBox>(page, "checkAnsi").Checked = true;
                    Find<RadioButton>(d, "radioSingleOrder").Checked = true;
                });
            // Choosing single order writes ORDERSELECT 0, while MATCHORDER keeps its list.
            Assert.Equal("0", symbologies.SelectSingleNode("//DECODING/@ORDERSELECT").Value);
            Assert.Equal("101;122;", symbologies.SelectSingleNode("//MATCHORDER").InnerText);
            XmlElement code = (XmlElement)symbologies.SelectSingleNode("//CODE2OF5INT");
            // The modulo 10 check digit is written as 10, and the ANSI box as 1.
            Assert.Equal(new[] { "10", "1" }, new[] { code.GetAttribute("CHECKDIGIT"), code.GetAttribute("ANSI") });

            XmlDocument evaluation = Edit(new ConfigEvaluationDialog(),
                "<VERIFIER>" + verify + "<CONFIGCODESPEC><NOMINAL GRADE=\"25\"/></CONFIGCODESPEC>" +
                "<CONFIGCONTROL><CONTROL MULTIRESULTSIZE=\"2\"/></CONFIGCONTROL></VERIFIER>", d =>
                {
                    Find<ComboBox>(d, "comboBoxEvaluationType").SelectedIndex = 1;
                    Find<NumericUpDown>(d, "numericUpDownMultiResultSize").Value = 6;
                    // Each page writes its controls back when the focus leaves it.
                    d.ValidateChildren();
                });
            // Evaluation type index 1 writes ANSI 1, and the multi-result size of 6 reaches
            // CONTROL in the same document.
            Assert.Equal("1", evaluation.SelectSingleNode("//GENERAL/@ANSI").Value);
            Assert.Equal("6", evaluation.SelectSingleNode("//CONTROL/@MULTIRESULTSIZE").Value);
        }

        [Fact]
        public void Code39FullAsciiWithHibcStructureIsWrittenBackWithoutCheckDigit()
        {
            ConfigSymbologiesDialog.VerifierVersion = new Version(1, 2, 0, 0);
            XmlDocument symbologies = Edit(new ConfigSymbologiesDialog(),
                "<VERIFIER><CONFIGDECODE><DECODING ORDERSELECT=\"1\"/><AVAILABLECODES>101;133;</AVAILABLECODES>" +
                "<SINGLEORDER>101;</SINGLEORDER><MATCHORDER>101;133;</MATCHORDER><DEFAULTMATCHORDER>101;133;</DEFAULTMATCHORDER>" +
                "<CODEORDER>101;133;</CODEORDER><CODES/></CONFIGDECODE><CONFIGVERIFY><GENERAL ANSI=\"0\" USESYMBOLOGYMODSIZEACTION=\"0\"/><DETAIL UNIT=\"0\"/>" +
                "<CODES><CODE39FULLASCII CHECKDIGIT=\"43\" ANSI=\"0\" STRUCTUREID=\"0\"/></CODES></CONFIGVERIFY></VERIFIER>", d =>
                {
                    ListView active = Find<ListView>(d, "listActiveSymbologies");
                    active.SelectedItems.Clear();
                    active.Items.Cast<ListViewItem>().Single(i => i.Tag.GetType().GetProperty("Symbology").GetValue(i.Tag).Equals(Verifier.SymbolResult.Symbologies.Code_39FULLASCII)).Selected = true;
                    Control page = All(d).Single(c => c.GetType().Name == "ConfigSymbologyCode39FULLASCIIControl");
                    Find<RadioButton>(page, "radioHIBC").Checked = true;
                    // The HIBC structure disables the check-digit group.
                    Assert.False(Find<GroupBox>(page, "groupCheckDigit").Enabled);
                });
            XmlElement code = (XmlElement)symbologies.SelectSingleNode("//CODE39FULLASCII");
            // HIBC writes STRUCTUREID 1002 and CHECKDIGIT 0, in place of the 43 that was read.
            Assert.Equal(new[] { "0", "1002" }, new[] { code.GetAttribute("CHECKDIGIT"), code.GetAttribute("STRUCTUREID") });
        }

        [Fact]
        public void TheActivatedScanHeadAndItsApertureAreWrittenBack()
        {
            XmlDocument devices = Edit(new ConfigDevicesDialog(),
                "<VERIFIER><CONFIGDEVICE><DEVICES ACTIVE=\"Head 1\">" +
                "<DEVICE NAME=\"Head 1\" TYPE=\"DevLD3\" APERTURE=\"6\"><SERVICE VALIDATE=\"1\" INTERVAL_DAYS=\"12\" INTERVAL_SCANS=\"500\"/></DEVICE>" +
                "<DEVICE NAME=\"Head 2\" TYPE=\"DevSC3\" APERTURE=\"6\"><AVAILABLEAPERTURE>3;6;10;</AVAILABLEAPERTURE></DEVICE>" +
                "</DEVICES></CONFIGDEVICE></VERIFIER>", d =>
                {
                    ListView list = Find<ListView>(d, "listDevices");
                    // The list shows the heads in document order.
                    Assert.Equal(new[] { "Head 1", "Head 2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    list.Items[1].Selected = true;
                    Click(d, "buttonActivateDevice");
                    // Each item's Tag is that head's settings control, which holds the aperture
                    // combo box.
                    Find<ComboBox>((Control)list.Items[1].Tag, "comboBoxAperture").SelectedItem = "10";
                });
            Assert.Equal("Head 2", devices.SelectSingleNode("//DEVICES/@ACTIVE").Value);
            Assert.Equal("10", devices.SelectSingleNode("//DEVICE[@NAME='Head 2']/@APERTURE").Value);
            // Head 1's SERVICE settings survive even though only head 2 was edited.
            Assert.Equal("12", devices.SelectSingleNode("//DEVICE[@NAME='Head 1']/SERVICE/@INTERVAL_DAYS").Value);
        }

        [Fact]
        public void ARenamedHeadIsWrittenBackUnderItsNewNameWithItsSettings()
        {
            XmlDocument devices = Edit(new ConfigDevicesDialog(),
                "<VERIFIER><CONFIGDEVICE><DEVICES ACTIVE=\"Head 1\">" +
                "<DEVICE NAME=\"Head 1\" TYPE=\"DevLD3\" APERTURE=\"6\"><SERVICE VALIDATE=\"1\" INTERVAL_DAYS=\"12\" INTERVAL_SCANS=\"500\"/></DEVICE>" +
                "<DEVICE NAME=\"Head 2\" TYPE=\"DevSC3\" APERTURE=\"6\"><AVAILABLEAPERTURE>3;6;10;</AVAILABLEAPERTURE></DEVICE>" +
                "</DEVICES></CONFIGDEVICE></VERIFIER>", d =>
                {
                    ListView list = Find<ListView>(d, "listDevices");
                    // Calls the protected OnAfterLabelEdit by reflection, as if item 1 had been
                    // renamed in place.
                    typeof(ListView).GetMethod("OnAfterLabelEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(list, new object[] { new LabelEditEventArgs(1, "Head 9") });
                });
            // The renamed head is written under its new name, in its old position.
            Assert.Equal(new[] { "Head 1", "Head 9" }, devices.SelectNodes("//DEVICE/@NAME").Cast<XmlNode>().Select(n => n.Value));
            Assert.Equal("12", devices.SelectSingleNode("//DEVICE[@NAME='Head 1']/SERVICE/@INTERVAL_DAYS").Value);
        }

        // An MLV head's light source, shown again for a document with another preset: only that
        // preset stays ticked.
        [Fact]
        public void TheLightSourceShownAgainTicksOnlyTheNewPreset()
        {
            using (Verifier.Controls.LightSourceControlMLVCube control = new Verifier.Controls.LightSourceControlMLVCube())
            {
                // Builds a one-head document whose LIGHTSOURCE string is made from one LED
                // position by the library's own conversion.
                Func<Verifier.SymbolResult.LightSourceMLVCubeLEDPosition, XmlDocument> head = mask => Xml(
                    "<VERIFIER><CONFIGDEVICE><DEVICES ACTIVE=\"Head 1\"><DEVICE NAME=\"Head 1\" TYPE=\"DevMLV\" LIGHTSOURCE=\"" +
                    Verifier.SymbolResult.LightSourceMLVCubeStandardLights.ToConfigString(mask, 1) + "\"/></DEVICES></CONFIGDEVICE></VERIFIER>");
                control.ConfigureXML = head(Verifier.SymbolResult.LightSourceMLVCubeLEDPosition.LED_45_N);
                Assert.True(Find<CheckBox>(control, "checkBoxDPM45N").Checked);
                control.ConfigureXML = head(Verifier.SymbolResult.LightSourceMLVCubeLEDPosition.LED_90_Q);
                Assert.True(Find<CheckBox>(control, "checkQuadCenter").Checked);
                // The second document leaves only its own preset ticked and clears the first one.
                Assert.False(Find<CheckBox>(control, "checkBoxDPM45N").Checked);
            }
        }

        [Fact]
        public void ProfilesAreExportedImportedAndSavedFromTheCurrentSettings()
        {
            string twp = Path.Combine(_folder, "day.twp");
            string broken = Path.Combine(_folder, "broken.twp");
            // A truncated document for the import, which fails to parse.
            File.WriteAllText(broken, "<VERIFIER><PROFILE NAME=");
            // The stored profile has CONFIGDECODE A=1 and the current settings have A=2, so the
            // final check shows which of the two the new profile copied.
            XmlDocument config = Xml("<VERIFIER><CONFIGPROFILES><PROFILES ACTIVE=\"\" ENCODE=\"Utf8\">" +
                "<PROFILE ENCODE=\"Utf8\" NAME=\"" + Base64("Day") + "\" AUTHOR=\"" + Base64("anna") + "\" DESCRIPTION=\"\" DATETIME=\"\"><CONFIGDECODE A=\"1\"/></PROFILE>" +
                "</PROFILES></CONFIGPROFILES><CONFIG><CONFIGDECODE A=\"2\"/></CONFIG></VERIFIER>");
            using (ManageProfilesDialog dialog = new ManageProfilesDialog())
            {
                dialog.Config = config;
                dialog.CanManage = true;
                dialog.Show();
                // Save As writes the profile to the file named in the file dialog, and the
                // profile's name ends up in INFO/@NAME.
                Answering(DialogResult.OK, () => Click(dialog, "buttonSaveAs"), twp);
                XmlDocument exported = new XmlDocument();
                exported.Load(twp);
                Assert.Equal("Day", exported.SelectSingleNode("VERIFIER/INFO/@NAME").Value);

                // The broken file raises one invalid-format message.
                List<string> shown = Answering(DialogResult.OK, () => Click(dialog, "buttonImport"), broken);
                Assert.StartsWith("The profile format is invalid.", shown.Single());
                // Importing the exported file again finds the same name already present and asks
                // whether to rewrite it; the OK answer accepts.
                shown = Answering(DialogResult.OK, () => Click(dialog, "buttonImport"), twp);
                Assert.Equal("Day already exists.\n Do you want to rewrite it?", shown.Single());

                // Switches to saving the current settings; pressing Save before any name is typed
                // is refused with one message.
                Click(dialog, "buttonSaveActualAs");
                shown = Answering(DialogResult.OK, () => Click(dialog, "buttonSave"));
                Assert.Equal("You have not input profile name.\n Profile can not be saved.", shown.Single());
                Find<TextBox>(dialog, "textBoxNewProfileName").Text = "Night";
                Find<CheckBox>(dialog, "checkBoxSetAsActiveProfileToo").Checked = true;
                Click(dialog, "buttonSave");
                Click(dialog, "buttonOK");
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            XmlNode profiles = config.SelectSingleNode("VERIFIER/CONFIGPROFILES/PROFILES");
            // ACTIVE holds the Base64 name of the new profile.
            Assert.Equal(Base64("Night"), profiles.Attributes["ACTIVE"].Value);
            // The new profile copied the current settings, A=2, not the stored profile's A=1.
            Assert.Equal("2", profiles.SelectSingleNode("PROFILE[@NAME='" + Base64("Night") + "']/CONFIGDECODE/@A").Value);
            // The imported profile records its source file, Base64-encoded, in IMPORTFILENAME.
            Assert.Equal(Base64(twp), profiles.SelectSingleNode("PROFILE[@NAME='" + Base64("Day") + "']/@IMPORTFILENAME").Value);
        }

        [Fact]
        public void CalibrationValuesAreCheckedConfirmedAndWrittenForTheActiveHead()
        {
            using (CalibrateDeviceDialog dialog = new CalibrateDeviceDialog())
            {
                dialog.Config = Xml("<VERIFIER><CONFIGDEVICE><DEVICES ACTIVE=\"Head 1\"><DEVICE NAME=\"Head 1\" TYPE=\"DevLD3\" APERTURE=\"6\">" +
                    "<CALIBRATE WHITECALIB=\"80\" BLACKCALIB=\"5\" VALIDATION=\"1\"/></DEVICE></DEVICES></CONFIGDEVICE></VERIFIER>");
                dialog.Show();
                NumericUpDown white = Find<NumericUpDown>(dialog, "numericUpDownWhiteCalib");
                // WHITECALIB 80 from the active head's CALIBRATE element is shown.
                Assert.Equal(80, white.Value);
                white.Value = 99;
                List<string> shown = Answering(DialogResult.Yes, () => Click(dialog, "buttonOK"));
                // 99 raises one message about the white maximum, and the dialog does not close
                // with OK.
                Assert.Equal(new[] { "Maximal value for white calibration is exceeded!" }, shown);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);

                white.Value = 85;
                // With 85, exactly one box comes up, answered Yes, and the dialog then closes with
                // OK.
                Assert.Single(Answering(DialogResult.Yes, () => Click(dialog, "buttonOK")));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("White", dialog.CalibrationType);
                // The accepted value is written into the active head's CALIBRATE element.
                Assert.Equal("85", dialog.Config.SelectSingleNode("//DEVICE/CALIBRATE/@WHITECALIB").Value);
            }

            using (ConfigCalibrateSettingsDialog settings = new ConfigCalibrateSettingsDialog())
            {
                settings.Device = new DeviceBase("Head 1", "", DeviceTypes.DevLD3);
                settings.CalibrationValidityTime = 0;
                settings.NormalUserShouldNotCalibrate = 1;
                settings.CanSetUserRight = true;
                settings.Show();
                Find<RadioButton>(settings, "radioCalibrationDuration").Checked = true;
                Find<NumericUpDown>(settings, "numericUpDownCalibDuration").Value = 45;
                Find<RadioButton>(settings, "radioCanCalibrate").Checked = true;
                Click(settings, "buttonOK");
                // The chosen 45-unit validity and the right for normal users to calibrate come
                // back as 45 and 0.
                Assert.Equal(new[] { 45, 0 }, new[] { settings.CalibrationValidityTime, settings.NormalUserShouldNotCalibrate });
            }
        }

        [Fact]
        public void TheReferenceReportIsFilledFromTheScannedCalibrationCard()
        {
            // The scan is wrapped in DOCUMENT and handed to the dialog directly, with no device
            // measurement.
            XmlDocument scan = Xml("<VERIFIER><DOCUMENT><SYMBOLRESULT><VALUEBASES GRADE='10' REFLEXION='2' METRIC='1000'/><STATUS TYPE='1'/>" +
                "<DECODE STATUS='127' GRADE='40'><ID>110</ID><HUMANREAD>4008654123454</HUMANREAD></DECODE>" +
                "<GRADE NOMINAL='15' ACTUAL='40' ACTUALSTRING='4.0'/>" +
                "<SC STATUS='127' VAL='150' VALUEBASE='2' GRADE='40' MIN='10' MAX='160'/><ZMODULE STATUS='19' VAL='330000' VALUEBASE='1000'/>" +
                "</SYMBOLRESULT></DOCUMENT></VERIFIER>");
            using (MorpheusDevice device = new MorpheusDevice { SerialNumber = "0030.207.000-00000-4" })
            using (GenerateCalibReferenceDialog dialog = new GenerateCalibReferenceDialog(device))
            {
                dialog.Show();
                Click(dialog, "buttonNext");
                Find<TextBox>(dialog, "textBoxSerialNumber").Text = "C-17";
                Click(dialog, "buttonGenerate");
                // The report goes on to a PDF through LibreOffice, which this machine lacks.
                Answering(DialogResult.OK, () => dialog.SetSymbolResult(scan));
            }
            string report;
            // The report is written to the working temp folder under a fixed name and read back
            // from inside the docx.
            using (Ionic.Zip.ZipFile docx = Ionic.Zip.ZipFile.Read(BasicFunctions.GetTempPath_TW32Working() + "refsymbol1d.docx"))
            using (StreamReader reader = new StreamReader(docx["word/document.xml"].OpenReader()))
                report = reader.ReadToEnd();
            Assert.Contains("Serial number: C-17", report);
            // SC VAL 150 over VALUEBASE 2 gives the 75 printed in the report.
            Assert.Contains("SC: 75 (67 - 83)", report);
        }
    }
}
