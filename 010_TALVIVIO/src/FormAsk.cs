/*
 * Modal dialog that asks for one line of text and, optionally, a choice from a drop-down list.
 * Callers pick a constructor, may preset values with the set methods, then read them back with the
 * get methods after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TALVIVIO
{
	public class FormAsk : System.Windows.Forms.Form
	{
    private System.ComponentModel.Container components = null;

    private System.Windows.Forms.Button b_ok;
    private System.Windows.Forms.TextBox tb_ask;
    private System.Windows.Forms.Label l_ask;
    private System.Windows.Forms.Button b_cancel;
    private System.Windows.Forms.Label l_ask_combo;
    private System.Windows.Forms.ComboBox cb_ask;

    /// <summary>
    /// Text-only variant: it hides the combo row and shrinks the form to 120 pixels, so only the
    /// text box and buttons show.
    /// </summary>
    public FormAsk(string caption, string label)
    {
      InitializeComponent();
      this.Text = caption;
      this.l_ask.Text = label;
      this.l_ask_combo.Visible = false;
      this.cb_ask.Visible = false;

      this.Height = 120;
    }

    /// <summary>
    /// Combo variant, 150 pixels tall with the list visible; a null comboList leaves the list
    /// empty.
    /// </summary>
    public FormAsk(string caption, string label, string labelCombo, List<string> comboList)
    {
      InitializeComponent();
      this.Text = caption;
      this.l_ask.Text = label;
      this.l_ask_combo.Text = labelCombo;
      if (comboList != null)
        this.cb_ask.Items.AddRange(comboList.ToArray());

      this.Height = 150;
    }

    public void setAskText(string text)
    {
      this.tb_ask.Text = text;
    }
    public string getAskText()
    {
      return this.tb_ask.Text;
    }

    public void setComboList(List<string> list)
    {
      // A null list keeps the current items instead of clearing them.
      if (list != null)
      {
        this.cb_ask.Items.Clear();
        this.cb_ask.Items.AddRange(list.ToArray());
      }
    }

    public string getComboSelectedText()
    {
      // SelectedIndex -1 means nothing is chosen, so an empty string is returned.
      if (this.cb_ask.SelectedIndex == -1)
        return "";
      return this.cb_ask.Text;
    }

    public void setComboSelectedText(string cbtext)
    {
      // The list is drop-down-only, so only an existing item can be selected; any other value
      // clears the selection.
      if (this.cb_ask.Items.Contains(cbtext))
        this.cb_ask.Text = cbtext;
      else
        this.cb_ask.SelectedIndex = -1;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.b_ok = new System.Windows.Forms.Button();
      this.tb_ask = new System.Windows.Forms.TextBox();
      this.l_ask = new System.Windows.Forms.Label();
      this.b_cancel = new System.Windows.Forms.Button();
      this.l_ask_combo = new System.Windows.Forms.Label();
      this.cb_ask = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // b_ok
      // 
      this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.b_ok.Location = new System.Drawing.Point(189, 82);
      this.b_ok.Name = "b_ok";
      this.b_ok.Size = new System.Drawing.Size(75, 23);
      this.b_ok.TabIndex = 0;
      this.b_ok.Text = "OK";
      this.b_ok.UseVisualStyleBackColor = true;
      // 
      // tb_ask
      // 
      this.tb_ask.Location = new System.Drawing.Point(103, 12);
      this.tb_ask.Name = "tb_ask";
      this.tb_ask.Size = new System.Drawing.Size(242, 20);
      this.tb_ask.TabIndex = 0;
      // 
      // l_ask
      // 
      this.l_ask.AutoSize = true;
      this.l_ask.Location = new System.Drawing.Point(7, 15);
      this.l_ask.Name = "l_ask";
      this.l_ask.Size = new System.Drawing.Size(35, 13);
      this.l_ask.TabIndex = 2;
      this.l_ask.Text = "label1";
      // 
      // b_cancel
      // 
      this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.b_cancel.Location = new System.Drawing.Point(270, 82);
      this.b_cancel.Name = "b_cancel";
      this.b_cancel.Size = new System.Drawing.Size(75, 23);
      this.b_cancel.TabIndex = 0;
      this.b_cancel.Text = "Annulla";
      this.b_cancel.UseVisualStyleBackColor = true;
      // 
      // l_ask_combo
      // 
      this.l_ask_combo.AutoSize = true;
      this.l_ask_combo.Location = new System.Drawing.Point(7, 46);
      this.l_ask_combo.Name = "l_ask_combo";
      this.l_ask_combo.Size = new System.Drawing.Size(35, 13);
      this.l_ask_combo.TabIndex = 2;
      this.l_ask_combo.Text = "label2";
      // 
      // cb_ask
      // 
      this.cb_ask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_ask.FormattingEnabled = true;
      this.cb_ask.Location = new System.Drawing.Point(103, 43);
      this.cb_ask.Name = "cb_ask";
      this.cb_ask.Size = new System.Drawing.Size(242, 21);
      this.cb_ask.TabIndex = 3;
      // 
      // FormAsk
      // 
      this.AcceptButton = this.b_ok;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(357, 111);
      this.Controls.Add(this.cb_ask);
      this.Controls.Add(this.l_ask_combo);
      this.Controls.Add(this.l_ask);
      this.Controls.Add(this.tb_ask);
      this.Controls.Add(this.b_cancel);
      this.Controls.Add(this.b_ok);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormAsk";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "FormAsk";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
	}
}
