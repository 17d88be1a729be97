/*
 * A dialog that asks for a new clerk code and sends it through the manager it was given. A blank
 * entry is rejected before any call. A reply other than RESPONSE_OK is thrown and then shown as an
 * error, and the dialog stays open. On success DialogResult is set to OK, which tells a modal
 * caller the change was made.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using dorladex.Utils;

namespace dorladex.mrRPM
{
    public class ChangeClerkCodeForm : Form
    {
        private IContainer components;

        private System.Windows.Forms.Label ClerkCodeLabel;

        private System.Windows.Forms.TextBox ClerkCodeTextBox;

        private System.Windows.Forms.Button ChangeButton;

        private RPMServiceManager Manager { get; set; }

        public ChangeClerkCodeForm(RPMServiceManager manager)
        {
            Manager = manager ?? throw new ArgumentNullException(nameof(manager));

            InitializeComponent();
        }

        private void ChangeButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(ClerkCodeTextBox.Text))
            {
                UIUtils.ShowError(this, "Ingresa la nueva clave de tendero.", "Error");
                return;
            }

            try
            {
                // Runs on the UI thread, so the form does not respond until the service replies;
                // the text is sent exactly as typed, without trimming.
                var response = Manager.ChangeClerkCode(ClerkCodeTextBox.Text);
                if (response.ResponseCode != RPMServiceManager.RESPONSE_OK)
                    throw new Exception($"Error [{response.ResponseCode}]: {response.ResponseMessage}");

                DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                UIUtils.ShowError(this, exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the caption, the text box and the green button inside a fixed dialog centred on
        /// its parent.
        /// </summary>
        private void InitializeComponent()
        {
            ClerkCodeLabel = new Label();
            ClerkCodeTextBox = new TextBox();
            ChangeButton = new Button();
            SuspendLayout();
            ClerkCodeLabel.AutoSize = true;
            ClerkCodeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ClerkCodeLabel.Location = new System.Drawing.Point(15, 23);
            ClerkCodeLabel.Name = "ClerkCodeLabel";
            ClerkCodeLabel.Text = "Nueva clave de tendero";
            ClerkCodeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ClerkCodeTextBox.Location = new System.Drawing.Point(250, 20);
            ClerkCodeTextBox.Name = "ClerkCodeTextBox";
            ClerkCodeTextBox.Size = new System.Drawing.Size(283, 29);
            ClerkCodeTextBox.TabIndex = 0;
            ChangeButton.BackColor = System.Drawing.Color.LightGreen;
            ChangeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ChangeButton.Location = new System.Drawing.Point(250, 60);
            ChangeButton.Name = "ChangeButton";
            ChangeButton.Size = new System.Drawing.Size(283, 52);
            ChangeButton.TabIndex = 1;
            ChangeButton.Text = "CAMBIAR";
            ChangeButton.UseVisualStyleBackColor = false;
            ChangeButton.Click += new System.EventHandler(ChangeButton_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(550, 125);
            Controls.Add(ClerkCodeLabel);
            Controls.Add(ClerkCodeTextBox);
            Controls.Add(ChangeButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChangeClerkCodeForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "mrRPM - Clave de tendero";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
