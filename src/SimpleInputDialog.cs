/*
 * Asks for one line of text in a fixed-size modal dialog. The caller passes the prompt, may set
 * inputMessage before showing it, and reads inputMessage after it closes. Enter and Esc reach OK
 * and Cancel through AcceptButton and CancelButton.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// A small modal form that asks for one line of text. inputMessage is the entry it starts with,
/// and after it closes it holds the entry as edited, or "" when the user cancelled.
/// </summary>
public class SimpleInputDialog : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label labelText;
    private System.Windows.Forms.TextBox textBoxInput;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;

    public string inputMessage;

    public SimpleInputDialog(string text)
    {
        InitializeComponent();
        this.labelText.Text = text;
    }

    private void InitializeComponent()
    {
        this.labelText = new System.Windows.Forms.Label();
        this.textBoxInput = new System.Windows.Forms.TextBox();
        this.buttonOK = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // labelText
        // 
        this.labelText.AutoSize = true;
        this.labelText.Location = new System.Drawing.Point(12, 15);
        this.labelText.Name = "labelText";
        this.labelText.Size = new System.Drawing.Size(0, 13);
        this.labelText.TabIndex = 0;
        // 
        // textBoxInput
        // 
        this.textBoxInput.Location = new System.Drawing.Point(15, 40);
        this.textBoxInput.Name = "textBoxInput";
        this.textBoxInput.Size = new System.Drawing.Size(457, 20);
        this.textBoxInput.TabIndex = 1;
        // 
        // buttonOK
        // 
        this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonOK.Location = new System.Drawing.Point(316, 72);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(75, 23);
        this.buttonOK.TabIndex = 2;
        this.buttonOK.Text = "OK";
        // 
        // buttonCancel
        // 
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(397, 72);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(75, 23);
        this.buttonCancel.TabIndex = 3;
        this.buttonCancel.Text = "Cancel";
        // 
        // SimpleInputDialog
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(484, 107);
        this.Controls.Add(this.labelText);
        this.Controls.Add(this.textBoxInput);
        this.Controls.Add(this.buttonOK);
        this.Controls.Add(this.buttonCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SimpleInputDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Input";
        this.Load += new System.EventHandler(this.SimpleInputDialog_Load);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SimpleInputDialog_FormClosed);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void SimpleInputDialog_Load(object sender, EventArgs e)
    {
        // Load runs when the form is first shown, after the constructor, so a value set in between
        // still fills the box.
        this.textBoxInput.Text = this.inputMessage;
    }

    private void SimpleInputDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Cancel, Esc and the close box all leave an empty entry.
        if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            this.inputMessage = this.textBoxInput.Text;
        else
            this.inputMessage = "";
    }
}
