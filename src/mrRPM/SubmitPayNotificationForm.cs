/*
 * A form that reports a payment to the service. When first shown, it creates a manager, fills in
 * the clerk code from the configuration, and loads banks, payment methods and carriers one after
 * another on worker threads. Submit is enabled only if all three loads succeed. Submit checks that
 * every field is filled, reads the values on the UI thread and sends them on a worker thread. A
 * successful reply is written as XML to the controller's target file and the form closes. Any
 * failure shows its message in the red label and in a dialog.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using dorladex.mrRPM.RPMWebService;
using dorladex.Utils;

namespace dorladex.mrRPM
{
    public class SubmitPayNotificationForm : Form
    {
        private IContainer components;

        private System.Windows.Forms.Label ClerkCodeLabel;

        private System.Windows.Forms.TextBox ClerkCodeTextBox;

        private System.Windows.Forms.Label AmountLabel;

        private System.Windows.Forms.TextBox AmountTextBox;

        private System.Windows.Forms.Label BankLabel;

        private System.Windows.Forms.ComboBox BankComboBox;

        private System.Windows.Forms.Label DocumentNumberLabel;

        private System.Windows.Forms.TextBox DocumentNumberTextBox;

        private System.Windows.Forms.Label DocumentDateLabel;

        private System.Windows.Forms.DateTimePicker DocumentDateDateTimePicker;

        private System.Windows.Forms.Label OriginAccountNumberLabel;

        private System.Windows.Forms.TextBox OriginAccountNumberTextBox;

        private System.Windows.Forms.Label PaymentMethodLabel;

        private System.Windows.Forms.ComboBox PaymentMethodComboBox;

        private System.Windows.Forms.Label CarrierLabel;

        private System.Windows.Forms.ComboBox CarrierComboBox;

        private System.Windows.Forms.Button SubmitButton;

        private System.Windows.Forms.Label ErrorLabel;

        private OperationController Controller { get; set; }

        /// <summary>
        /// Stays null until the Shown handler has created it.
        /// </summary>
        public RPMServiceManager Manager { get; private set; }

        public SubmitPayNotificationForm(OperationController controller)
        {
            Controller = controller ?? throw new ArgumentNullException(nameof(controller));

            InitializeComponent();
            UIUtils.SetDesktopTopCenterLocation(this);
        }

        private async void SubmitPayNotificationForm_Shown(object sender, EventArgs e)
        {
            try
            {
                Manager = Controller.CreateManager();
                // The configuration is read through the static OperationController.Config, not
                // through the controller instance.
                ClerkCodeTextBox.Text = OperationController.Config.ClerkId;

                // Each await finishes before the next list is requested, so one failure skips the
                // lists after it and leaves Submit disabled.
                BankComboBox.Items.AddRange(await Task.Run(() => Manager.WS_GetAvailableBanks()));
                PaymentMethodComboBox.Items.AddRange(await Task.Run(() => Manager.WS_GetAvailablePaymentMethods()));
                CarrierComboBox.Items.AddRange(await Task.Run(() => Manager.WS_GetAvailableCarriers()));

                SubmitButton.Enabled = true;
            }
            catch (Exception exception)
            {
                ShowError(exception.Message);
            }
        }

        private async void SubmitButton_Click(object sender, EventArgs e)
        {
            if (!IsValid())
                return;

            // Disabled during the call so a second click cannot send the notification twice; the
            // catch block enables it again.
            SubmitButton.Enabled = false;
            try
            {
                // Every control value is read here because the worker thread below must not touch
                // the controls; the DropDownList combos have text only once an item is chosen.
                var carrier = (Carrier)CarrierComboBox.SelectedItem;
                var clerkCode = ClerkCodeTextBox.Text;
                var amount = AmountTextBox.Text;
                var bank = BankComboBox.Text;
                var documentNumber = DocumentNumberTextBox.Text;
                // The picker shows dd/MM/yyyy, but the service receives the date as eight digits
                // with the year first.
                var documentDate = DocumentDateDateTimePicker.Value.ToString("yyyyMMdd");
                var originAccountNumber = OriginAccountNumberTextBox.Text;
                var paymentMethod = PaymentMethodComboBox.Text;

                var result = await Task.Run(() => Manager.SubmitPaymentNotification(clerkCode, amount, bank, documentNumber,
                    documentDate, originAccountNumber, paymentMethod, (short)carrier.CarrierId));

                if (result.ResponseCode != RPMServiceManager.RESPONSE_OK)
                    throw new Exception($"Error [{result.ResponseCode}]: {result.ResponseMessage}");

                // Overwrites the target file with the reply as indented UTF-8 XML.
                FileUtils.SaveToFile(Controller.TargetFile, Utils.Utils.Serialize(result));
                Close();
            }
            catch (Exception exception)
            {
                SubmitButton.Enabled = true;
                ShowError(exception.Message);
            }
        }

        private bool IsValid()
        {
            ErrorLabel.Visible = false;

            // The date picker is left out because it always holds a value.
            foreach (var control in new Control[] { ClerkCodeTextBox, AmountTextBox, BankComboBox, DocumentNumberTextBox, OriginAccountNumberTextBox, PaymentMethodComboBox, CarrierComboBox })
            {
                if (string.IsNullOrWhiteSpace(control.Text))
                {
                    // Finds the caption by name: BankComboBox with ComboBox replaced by Label
                    // gives BankLabel, whose text "Banco" produces "Ingresa Banco."; a control
                    // without a label named this way leaves label null.
                    var label = (Label)Controls[control.Name.Replace(control.GetType().Name, "Label")];
                    control.Focus();
                    return ShowError($"Ingresa {label.Text}.");
                }
            }

            return true;
        }

        /// <summary>
        /// Shows the message in the label and in a modal box; the label stays visible until the
        /// next validation hides it.
        /// </summary>
        private bool ShowError(string message)
        {
            ErrorLabel.Visible = true;
            ErrorLabel.Text = message;
            return UIUtils.ShowError(this, message, "Error");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ClerkCodeLabel = new Label();
            ClerkCodeTextBox = new TextBox();
            AmountLabel = new Label();
            AmountTextBox = new TextBox();
            BankLabel = new Label();
            BankComboBox = new ComboBox();
            DocumentNumberLabel = new Label();
            DocumentNumberTextBox = new TextBox();
            DocumentDateLabel = new Label();
            DocumentDateDateTimePicker = new DateTimePicker();
            OriginAccountNumberLabel = new Label();
            OriginAccountNumberTextBox = new TextBox();
            PaymentMethodLabel = new Label();
            PaymentMethodComboBox = new ComboBox();
            CarrierLabel = new Label();
            CarrierComboBox = new ComboBox();
            SubmitButton = new Button();
            ErrorLabel = new Label();
            SuspendLayout();
            ClerkCodeLabel.AutoSize = true;
            ClerkCodeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ClerkCodeLabel.Location = new System.Drawing.Point(15, 23);
            ClerkCodeLabel.Name = "ClerkCodeLabel";
            ClerkCodeLabel.Text = "Clave de tendero";
            ClerkCodeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ClerkCodeTextBox.Location = new System.Drawing.Point(250, 20);
            ClerkCodeTextBox.Name = "ClerkCodeTextBox";
            ClerkCodeTextBox.Size = new System.Drawing.Size(320, 29);
            ClerkCodeTextBox.TabIndex = 0;
            AmountLabel.AutoSize = true;
            AmountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            AmountLabel.Location = new System.Drawing.Point(15, 58);
            AmountLabel.Name = "AmountLabel";
            AmountLabel.Text = "Importe";
            AmountTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            AmountTextBox.Location = new System.Drawing.Point(250, 55);
            AmountTextBox.Name = "AmountTextBox";
            AmountTextBox.Size = new System.Drawing.Size(320, 29);
            AmountTextBox.TabIndex = 1;
            BankLabel.AutoSize = true;
            BankLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BankLabel.Location = new System.Drawing.Point(15, 93);
            BankLabel.Name = "BankLabel";
            BankLabel.Text = "Banco";
            BankComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            BankComboBox.Location = new System.Drawing.Point(250, 90);
            BankComboBox.Name = "BankComboBox";
            BankComboBox.Size = new System.Drawing.Size(320, 29);
            BankComboBox.TabIndex = 2;
            BankComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            DocumentNumberLabel.AutoSize = true;
            DocumentNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            DocumentNumberLabel.Location = new System.Drawing.Point(15, 128);
            DocumentNumberLabel.Name = "DocumentNumberLabel";
            DocumentNumberLabel.Text = "Número de documento";
            DocumentNumberTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            DocumentNumberTextBox.Location = new System.Drawing.Point(250, 125);
            DocumentNumberTextBox.Name = "DocumentNumberTextBox";
            DocumentNumberTextBox.Size = new System.Drawing.Size(320, 29);
            DocumentNumberTextBox.TabIndex = 3;
            DocumentDateLabel.AutoSize = true;
            DocumentDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            DocumentDateLabel.Location = new System.Drawing.Point(15, 163);
            DocumentDateLabel.Name = "DocumentDateLabel";
            DocumentDateLabel.Text = "Fecha del documento";
            DocumentDateDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            DocumentDateDateTimePicker.Location = new System.Drawing.Point(250, 160);
            DocumentDateDateTimePicker.Name = "DocumentDateDateTimePicker";
            DocumentDateDateTimePicker.Size = new System.Drawing.Size(320, 29);
            DocumentDateDateTimePicker.TabIndex = 4;
            DocumentDateDateTimePicker.Format = DateTimePickerFormat.Custom;
            DocumentDateDateTimePicker.CustomFormat = "dd/MM/yyyy";
            OriginAccountNumberLabel.AutoSize = true;
            OriginAccountNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            OriginAccountNumberLabel.Location = new System.Drawing.Point(15, 198);
            OriginAccountNumberLabel.Name = "OriginAccountNumberLabel";
            OriginAccountNumberLabel.Text = "Cuenta de origen";
            OriginAccountNumberTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            OriginAccountNumberTextBox.Location = new System.Drawing.Point(250, 195);
            OriginAccountNumberTextBox.Name = "OriginAccountNumberTextBox";
            OriginAccountNumberTextBox.Size = new System.Drawing.Size(320, 29);
            OriginAccountNumberTextBox.TabIndex = 5;
            PaymentMethodLabel.AutoSize = true;
            PaymentMethodLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            PaymentMethodLabel.Location = new System.Drawing.Point(15, 233);
            PaymentMethodLabel.Name = "PaymentMethodLabel";
            PaymentMethodLabel.Text = "Forma de pago";
            PaymentMethodComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            PaymentMethodComboBox.Location = new System.Drawing.Point(250, 230);
            PaymentMethodComboBox.Name = "PaymentMethodComboBox";
            PaymentMethodComboBox.Size = new System.Drawing.Size(320, 29);
            PaymentMethodComboBox.TabIndex = 6;
            PaymentMethodComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            CarrierLabel.AutoSize = true;
            CarrierLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            CarrierLabel.Location = new System.Drawing.Point(15, 268);
            CarrierLabel.Name = "CarrierLabel";
            CarrierLabel.Text = "Proveedor";
            CarrierComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            CarrierComboBox.Location = new System.Drawing.Point(250, 265);
            CarrierComboBox.Name = "CarrierComboBox";
            CarrierComboBox.Size = new System.Drawing.Size(320, 29);
            CarrierComboBox.TabIndex = 7;
            CarrierComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            Controls.Add(ClerkCodeLabel);
            Controls.Add(ClerkCodeTextBox);
            Controls.Add(AmountLabel);
            Controls.Add(AmountTextBox);
            Controls.Add(BankLabel);
            Controls.Add(BankComboBox);
            Controls.Add(DocumentNumberLabel);
            Controls.Add(DocumentNumberTextBox);
            Controls.Add(DocumentDateLabel);
            Controls.Add(DocumentDateDateTimePicker);
            Controls.Add(OriginAccountNumberLabel);
            Controls.Add(OriginAccountNumberTextBox);
            Controls.Add(PaymentMethodLabel);
            Controls.Add(PaymentMethodComboBox);
            Controls.Add(CarrierLabel);
            Controls.Add(CarrierComboBox);
            CarrierComboBox.DisplayMember = "CarrierName";
            SubmitButton.BackColor = System.Drawing.Color.LightGreen;
            SubmitButton.Enabled = false;
            SubmitButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            SubmitButton.Location = new System.Drawing.Point(287, 305);
            SubmitButton.Name = "SubmitButton";
            SubmitButton.Size = new System.Drawing.Size(283, 52);
            SubmitButton.TabIndex = 8;
            SubmitButton.Text = "ENVIAR";
            SubmitButton.UseVisualStyleBackColor = false;
            SubmitButton.Click += new System.EventHandler(SubmitButton_Click);
            ErrorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ErrorLabel.ForeColor = System.Drawing.Color.Red;
            ErrorLabel.Location = new System.Drawing.Point(15, 360);
            ErrorLabel.Name = "ErrorLabel";
            ErrorLabel.Size = new System.Drawing.Size(555, 30);
            ErrorLabel.Visible = false;
            Controls.Add(SubmitButton);
            Controls.Add(ErrorLabel);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(590, 400);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SubmitPayNotificationForm";
            StartPosition = FormStartPosition.Manual;
            Text = "mrRPM - Notificación de pago";
            Shown += new System.EventHandler(SubmitPayNotificationForm_Shown);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
