/*
 * A settings panel that lets the user pick a user name from a drop-down list, finds the USER
 * element with that NAME under the USERS node of Configuration.Config, and shows its READABLENAME
 * and a permission summary. comboUser_TextChanged does the lookup and caches the match in
 * _xmlSelectedUser. The other handlers read that cache to write readable-name edits back into the
 * same XML node. The drop-down can only pick listed items, so names arrive through AvailableUsers
 * or SelectedUser.
 */
using System.ComponentModel;
using Ixberel.IO.Configuration;
using System.Xml;
using System.Text;
using System.Collections;

namespace Verifier.Settings
{
	public class OptionsUserControl : OptionsControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label labelReadableName;
		private System.Windows.Forms.TextBox textReadableName;
		private System.Windows.Forms.ComboBox comboUser;
		private System.Windows.Forms.Label textPermissions;
		private System.Windows.Forms.Label labelUser;
		private System.Windows.Forms.Label labelPermissions;
		/// <summary>
		/// The USER node whose NAME equals the combo text, or null when none matches; only
		/// comboUser_TextChanged assigns it.
		/// </summary>
		private XmlNode _xmlSelectedUser;

		#region Public Property
		[Browsable(false)][DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public string SelectedUser
		{
			get
			{
				return (comboUser.SelectedItem as string);
			}
			set
			{
				// A name not yet listed is added first so the selection can succeed; null skips
				// the add and clears the selection.
				if( (value != null) && (!comboUser.Items.Contains(value)) )
				{
					comboUser.Items.Add(value);
				}
				comboUser.SelectedItem = value;
			}
		}

		[Browsable(false)][DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public ArrayList AvailableUsers
		{
			set
			{
				// Items are appended without clearing, so assigning twice lists names twice.
				for(int i=0; i<value.Count; i++)
				{
					comboUser.Items.Add(value[i]);
				}
			}
		}
		#endregion

		public OptionsUserControl() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelReadableName = new System.Windows.Forms.Label();
			this.textReadableName = new System.Windows.Forms.TextBox();
			this.comboUser = new System.Windows.Forms.ComboBox();
			this.textPermissions = new System.Windows.Forms.Label();
			this.labelUser = new System.Windows.Forms.Label();
			this.labelPermissions = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelReadableName
			// 
			this.labelReadableName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.labelReadableName.Location = new System.Drawing.Point(0, 50);
			this.labelReadableName.Margin = new System.Windows.Forms.Padding(3);
			this.labelReadableName.Name = "labelReadableName";
			this.labelReadableName.Size = new System.Drawing.Size(303, 14);
			this.labelReadableName.TabIndex = 2;
			this.labelReadableName.Text = "Readable name:";
			// 
			// textReadableName
			// 
			this.textReadableName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.textReadableName.Location = new System.Drawing.Point(12, 70);
			this.textReadableName.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
			this.textReadableName.Name = "textReadableName";
			this.textReadableName.Size = new System.Drawing.Size(291, 20);
			this.textReadableName.TabIndex = 3;
			this.textReadableName.Validated += new System.EventHandler(this.textReadableName_Validated);
			// 
			// comboUser
			// 
			this.comboUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.comboUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboUser.FormattingEnabled = true;
			this.comboUser.Location = new System.Drawing.Point(12, 23);
			this.comboUser.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
			this.comboUser.Name = "comboUser";
			this.comboUser.Size = new System.Drawing.Size(291, 21);
			this.comboUser.TabIndex = 1;
			this.comboUser.SelectionChangeCommitted += new System.EventHandler(this.comboUser_SelectionChangeCommitted);
			this.comboUser.SelectedIndexChanged += new System.EventHandler(this.comboUser_SelectedIndexChanged);
			this.comboUser.TextChanged += new System.EventHandler(this.comboUser_TextChanged);
			// 
			// textPermissions
			// 
			this.textPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.textPermissions.Location = new System.Drawing.Point(12, 115);
			this.textPermissions.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
			this.textPermissions.Name = "textPermissions";
			this.textPermissions.Size = new System.Drawing.Size(291, 14);
			this.textPermissions.TabIndex = 5;
			// 
			// labelUser
			// 
			this.labelUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.labelUser.Location = new System.Drawing.Point(0, 0);
			this.labelUser.Margin = new System.Windows.Forms.Padding(3);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new System.Drawing.Size(303, 14);
			this.labelUser.TabIndex = 0;
			this.labelUser.Text = "User:";
			// 
			// labelPermissions
			// 
			this.labelPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.labelPermissions.Location = new System.Drawing.Point(0, 96);
			this.labelPermissions.Margin = new System.Windows.Forms.Padding(3);
			this.labelPermissions.Name = "labelPermissions";
			this.labelPermissions.Size = new System.Drawing.Size(303, 13);
			this.labelPermissions.TabIndex = 4;
			this.labelPermissions.Text = "Permissions:";
			// 
			// OptionsUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textPermissions);
			this.Controls.Add(this.labelPermissions);
			this.Controls.Add(this.comboUser);
			this.Controls.Add(this.labelReadableName);
			this.Controls.Add(this.textReadableName);
			this.Controls.Add(this.labelUser);
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Name = "OptionsUserControl";
			this.Size = new System.Drawing.Size(303, 142);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void comboUser_TextChanged(object sender, System.EventArgs e)
		{
			string name = comboUser.Text;

			// Cleared first so a name with no matching USER leaves null rather than the previous
			// user's node.
			_xmlSelectedUser = null;
			foreach (XmlNode user in Configuration.Config["USERS"].SelectNodes("USER"))
			{
				XmlAttribute userName = user.Attributes["NAME"];
				if (userName != null && userName.Value == name)
				{
					_xmlSelectedUser = user;
					break;
				}
			}

			try
			{
				// A null node or a missing READABLENAME throws here, and the catch shows an empty
				// box.
				textReadableName.Text = _xmlSelectedUser.Attributes["READABLENAME"].Value;
			} 
			catch(System.Exception) 
			{
				textReadableName.Text = "";
			}

			try
			{
				// A null node or missing PERMISSIONS is swallowed, and the permission labels are
				// cleared and hidden.
				XmlNodeList userPermissions = _xmlSelectedUser["PERMISSIONS"].SelectNodes("*");
				ArrayList anlist = new ArrayList();
				int i;

				for (i=0; i<userPermissions.Count; i++)
				{
					anlist.Add(userPermissions[i].Name);
				}
				StringBuilder sb = new StringBuilder();

				// Each child element name of PERMISSIONS counts as one permission; for example,
				// DEVELOPER plus SUPPORTTEST gives "Intern User. [Use intern functions]".
				if (anlist.Contains("DEVELOPER"))
				{
					sb.Append("Intern User. [");
					if (anlist.Contains("SUPPORTTEST"))
					{
						sb.Append("Use intern functions");
					}
					else
					{
						sb.Append("Do not use intern functions");
					}

					sb.Append("]");
					labelPermissions.Visible = true;
					textPermissions.Visible = true;
				};
			
				// Visibility depends only on whether PERMISSIONS has children, so a lone child
				// other than DEVELOPER shows the labels with empty text.
				labelPermissions.Visible = userPermissions.Count > 0;
				textPermissions.Visible = userPermissions.Count > 0;
				textPermissions.Text = sb.ToString();

			} catch(System.Exception) 
			{
				textPermissions.Text = "";
				labelPermissions.Visible = false;
				textPermissions.Visible = false;
			}
		}

		private void comboUser_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		private void comboUser_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			try
			{
				// Runs only while the cached node's NAME differs from the combo text, so the box's
				// text goes to the previously shown user; an empty box removes that user's
				// READABLENAME.
				if(_xmlSelectedUser.Attributes["NAME"].Value != comboUser.Text)
				{
					if(textReadableName.Text.Length > 0)
						SettingFile.EditAttribute(_xmlSelectedUser.OwnerDocument, _xmlSelectedUser, "READABLENAME", textReadableName.Text);
					else
						_xmlSelectedUser.Attributes.Remove(_xmlSelectedUser.Attributes["READABLENAME"]);
				}
			} 
			catch(System.Exception) 
			{
			}
		}

		private void textReadableName_Validated(object sender, System.EventArgs e)
		{
			try
			{
				// Writes only when the cached node matches the shown name; any failure, such as a
				// null node, is swallowed and leaves the configuration unchanged.
				if(_xmlSelectedUser.Attributes["NAME"].Value == comboUser.Text)
				{
					if(textReadableName.Text.Length > 0)
						SettingFile.EditAttribute(_xmlSelectedUser.OwnerDocument, _xmlSelectedUser, "READABLENAME", textReadableName.Text);
					else
						_xmlSelectedUser.Attributes.Remove(_xmlSelectedUser.Attributes["READABLENAME"]);
				}
			} 
			catch(System.Exception) 
			{
			}
		}
	}
}
