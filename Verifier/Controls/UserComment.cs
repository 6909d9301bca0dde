/*
 * Shows three read-only comment boxes for a symbol result and turns them into wrapped text for
 * output. Reload, which also runs on Load, localizes the captions, fills every box with the
 * localized "No Comment" text and, when Comment is set, copies the user and GS1 texts into the
 * boxes. It hides the GS1 sections and restacks them depending on IsGS1Code and on which texts are
 * empty. ToText reads back only the text boxes and their visibility, never the CommentData.
 * Comment and IsGS1Code must therefore be set before Reload for the exported text to match them.
 */
namespace Verifier.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using Verifier.Device;
    using Verifier.SymbolResult;
    using Ixberel.IO.Localization;
    using System.ComponentModel;

    public partial class UserComment : UserControl
    {
        /// <summary>
        /// Null until a caller assigns Comment; while null, Reload leaves the placeholders in place
        /// and does not change any visibility.
        /// </summary>
        private CommentData     _comment = null;
        private bool            _isGS1Code = false;

        #region Properties
        /// <summary>
        /// The setter only stores the reference and does not refresh the boxes, so a caller must
        /// run Reload afterwards to show the new data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CommentData Comment
        {
            get { return _comment; }
            set 
            {
                _comment = value; 
            }
        }

        /// <summary>
        /// Read by Reload to show or hide the GS1 sections and by the two GS1 string getters to
        /// return their text or "".
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsGS1Code
        {
            get { return _isGS1Code; }
            set { _isGS1Code = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public String UserCommentString
        {
            // Returns whatever the box shows, which is the localized "No Comment" text when Reload
            // ran without comment data.
            get
            {
                return textBoxUserComment.Text;
            }
        }
       
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String GS1BusinessString
        {
            get
            {
                // When IsGS1Code is false this returns "" even though the hidden box may still
                // hold the placeholder text.
                if (_isGS1Code == true)
                    return textBoxGS1BusinessComment.Text;
                else
                    return "";
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public String GS1EducationalString
        {
            get
            {
                if (_isGS1Code == true)
                    return textBoxGS1EducationalComment.Text;
                else
                    return "";
            }
        }
        #endregion     


        #region Constructor


        public UserComment()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs Reload once when the control first loads, using whatever Comment and IsGS1Code hold
        /// at that moment.
        /// </summary>
        private void UserComment_Load(object sender, EventArgs e)
        {
            this.Reload();
        }

        #endregion
        #region Methods


        public void Reload()
        {
            // Shows the "no" cursor over every child control, which matches the read-only text
            // boxes.
            foreach (Control c in this.Controls)
                c.Cursor = Cursors.No;

            string text;


            //Labels
            text = "User Comment:";
            // The English default is passed by reference and Translate may replace it; the colon
            // check makes every caption end with ':' whatever text comes back.
            Localizator.Translate("SymbolResult.Text.UserComment", ref text);
            if (!text.EndsWith(":"))
                text += ":";
            labelUserComment.Text = text;

            string noComment = "No Comment";
            // One localized placeholder fills all three boxes, and ToText later compares the GS1
            // boxes against this same string to skip them.
            Localizator.Translate("SymbolResult.Text.NoComment", ref noComment);
            textBoxUserComment.Text = noComment;

            text = "GS1 Business Comment:";
            Localizator.Translate("SymbolResult.Text.GS1BusinessComment", ref text);
            if (!text.EndsWith(":"))
                text += ":";
            labelGS1BusinessComment.Text = text;
            textBoxGS1BusinessComment.Text = noComment;

            text = "GS1 Educational Comment:";
            Localizator.Translate("SymbolResult.Text.GS1EducationalComment", ref text);
            if (!text.EndsWith(":"))
                text += ":";
            labelGS1EducationalComment.Text = text;
            textBoxGS1EducationalComment.Text = noComment;


            if (_comment != null)
            {
                //User comment
                text = this._comment.User.Replace("\n", "\r\n");
                textBoxUserComment.Text = text;


                // Visibility first follows IsGS1Code, and the emptiness checks below then narrow
                // it per section.
                textBoxGS1BusinessComment.Visible = _isGS1Code;
                textBoxGS1EducationalComment.Visible = _isGS1Code;
                labelGS1BusinessComment.Visible = _isGS1Code;
                labelGS1EducationalComment.Visible = _isGS1Code;
                if (_isGS1Code == true)
                {
                    text = this._comment.GS1Business.Replace("\n", "\r\n");
                    textBoxGS1BusinessComment.Text = text;

                    if (textBoxGS1BusinessComment.Text.Length > 0)
                    {
                        labelGS1BusinessComment.Visible = true;
                        textBoxGS1BusinessComment.Visible = true;
                    }
                    else
                    {
                        labelGS1BusinessComment.Visible = false;
                        textBoxGS1BusinessComment.Visible = false;
                    }

                    text = this._comment.GS1Educational.Replace("\n", "\r\n");
                    textBoxGS1EducationalComment.Text = text;

                    if (textBoxGS1EducationalComment.Text.Length > 0)
                    {
                        labelGS1EducationalComment.Visible = true;
                        textBoxGS1EducationalComment.Visible = true;


                        //objects positions
                        //Both tests
                        if (textBoxGS1BusinessComment.Text.Length > 0)
                        {
                            //tests are exist, move educational object position under business comment
                            labelGS1EducationalComment.Top = textBoxGS1BusinessComment.Bottom;
                            // Example with the designer layout: the business box ends at
                            // 226+91=317, so the label moves to 317 and the box to 317+16=333.
                            textBoxGS1EducationalComment.Top = textBoxGS1BusinessComment.Bottom + labelGS1EducationalComment.Height;
                        }
                        else
                        {
                            //comment is empty, move educational object position under user comment
                            labelGS1EducationalComment.Top = textBoxUserComment.Bottom;
                            // Example: the user box ends at 18+188=206 on the first load, so the
                            // label moves to 206 and the box to 222.
                            textBoxGS1EducationalComment.Top = textBoxUserComment.Bottom + labelGS1EducationalComment.Height;
                        }
                    }
                    else
                    {
                        labelGS1EducationalComment.Visible = false;
                        textBoxGS1EducationalComment.Visible = false;
                    }


                    //if gs1 tests exist then resize user comment textbox
                    if ((textBoxGS1BusinessComment.Visible == true) || (textBoxGS1EducationalComment.Visible == true))
                    {
                        // The user box is stretched down to the higher of the two GS1 labels,
                        // visible or not. Example: with both sections shown, min(208, 317) - 18 =
                        // 190. With only the educational section shown, min(208, 206) - 18 = 188.
                        textBoxUserComment.Height = (Math.Min(labelGS1BusinessComment.Top, labelGS1EducationalComment.Top)) - textBoxUserComment.Top;
                    }

                }
                else
                {
                    // These four assignments repeat the result of the IsGS1Code visibility lines
                    // above.
                    labelGS1BusinessComment.Visible = false;
                    textBoxGS1BusinessComment.Visible = false;
                    labelGS1EducationalComment.Visible = false;
                    textBoxGS1EducationalComment.Visible = false;
                }
            }
        }

        /// <summary>
        /// Builds one block of text per section: a title line without a prefix, then the body
        /// wrapped with font and pageWidth, each wrapped line prefixed with blueSymbol and ended by
        /// CR LF.
        /// </summary>
        public String ToText(Font font, String blueSymbol, int pageWidth)
        {
            string txt = "";
            string title = "";

            string txt2 = string.Empty;
            List<string> ls = new List<string>();

            //User comment
            if (textBoxUserComment.Text.Length > 0)
            {
                // The user section has no visibility or placeholder check, so it is written
                // whenever the box holds any text, including "No Comment".
                title = "User Comment:";
                Localizator.Translate("SymbolResult.Text.UserComment", ref title);
                if (!title.EndsWith(":"))
                    title += ":";
                txt2 += string.Format("{0}\r\n", title);

                // The list is shared by all three sections and is cleared first so it holds only
                // this section's wrapped lines.
                ls.Clear();
                txt = textBoxUserComment.Text;
                //segment must not include tab
                txt = txt.Replace("\t", " ");
                // GetTextsPerLine fills ls through the reference parameter with the text broken to
                // fit pageWidth in the given font.
                Functions.GetTextsPerLine(null, txt, font, pageWidth, false, ref ls);
                for (int i = 0; i < ls.Count; i++)
                {
                    txt2 += string.Format("{0}{1}\r\n", blueSymbol, ls[i]);
                } //for i
            }//if textBoxUserComment

            // Localized the same way as in Reload so the comparisons below match the placeholder
            // that Reload put in the GS1 boxes.
            string noComment = "No Comment";
            Localizator.Translate("SymbolResult.Text.NoComment", ref noComment);

            //GS1 Business Test
            if ((textBoxGS1BusinessComment.Visible == true) &&
                (textBoxGS1BusinessComment.Text.Length > 0) &&
                (textBoxGS1BusinessComment.Text.CompareTo(noComment) != 0))
            {
                title = "GS1 Business Comment:";
                Localizator.Translate("SymbolResult.Text.GS1BusinessComment", ref title);
                if (!title.EndsWith(":"))
                    title += ":";
                txt2 += string.Format("{0}\r\n", title);

                ls.Clear();
                txt = textBoxGS1BusinessComment.Text;
                //segment must not include tab
                txt = txt.Replace("\t", " ");
                Functions.GetTextsPerLine(null, txt, font, pageWidth, false, ref ls);
                for (int i = 0; i < ls.Count; i++)
                {
                    txt2 += string.Format("{0}{1}\r\n", blueSymbol, ls[i]);
                }
            }//if textBoxGS1business !empty or different then "No comment"


            //GS1 Educational Test
            if ((textBoxGS1EducationalComment.Visible == true) &&
                (textBoxGS1EducationalComment.Text.Length > 0) &&
                (textBoxGS1EducationalComment.Text.CompareTo(noComment) != 0))
            {
                title = "GS1 Educational Comment:";


                Localizator.Translate("SymbolResult.Text.GS1EducationalComment", ref title);
                if (!title.EndsWith(":"))
                    title += ":";
                txt2 += string.Format("{0}\r\n", title);

                ls.Clear();
                txt = textBoxGS1EducationalComment.Text;
                //segment must not include tab
                txt = txt.Replace("\t", " ");
                Functions.GetTextsPerLine(null, txt, font, pageWidth, false, ref ls);
                for (int i = 0; i < ls.Count; i++)
                {
                    txt2 += string.Format("{0}{1}\r\n", blueSymbol, ls[i]);
                }
            }//textBoxGS1Educational !empty and different then "No Comment"

            // A trailing space line is added only when at least one section was written; with no
            // sections the result is "".
            if (txt2.Length > 0)
                txt2 += " \r\n";

            return txt2;
        }
        #endregion
    }
}
