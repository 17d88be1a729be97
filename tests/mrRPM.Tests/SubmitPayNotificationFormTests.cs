/*
 * Drives the SubmitPayNotification operation through its window. Each test builds an
 * OperationController with the operation name and an output path. RunWindow then fills the form
 * and clicks submit as timer steps. A valid form must reach the service and write a result file.
 * An empty document number must show an error, send nothing and write no file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using dorladex.mrRPM.Data;
using Xunit;
using static dorladex.mrRPM.Tests.TestEnvironment;

namespace dorladex.mrRPM.Tests
{
    [Collection("mrRPM")]
    public class SubmitPayNotificationFormTests
    {
        private readonly SaleServiceStub stub;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own mrRPM.xml and
        /// database.
        /// </summary>
        public SubmitPayNotificationFormTests(SaleServiceStub stub)
        {
            this.stub = stub;
            Configure(stub.Url);
        }

        /// <summary>
        /// This is a RunWindow step. It returns false, and is retried on the next tick, until the
        /// window exists and SubmitButton is enabled. The ?. and != true also cover a null window
        /// or a missing button.
        /// </summary>
        private static bool Fill(string documentNumber)
        {
            if (Find<Button>("SubmitButton")?.Enabled != true) return false;
            Find<TextBox>("AmountTextBox").Text = "1500.00";
            Find<ComboBox>("BankComboBox").SelectedItem = "Banorte";
            Find<TextBox>("DocumentNumberTextBox").Text = documentNumber;
            Find<DateTimePicker>("DocumentDateDateTimePicker").Value = new DateTime(2026, 12, 9);
            Find<TextBox>("OriginAccountNumberTextBox").Text = "4321";
            Find<ComboBox>("PaymentMethodComboBox").SelectedItem = "Transferencia";
            // Index 2 is the third carrier, which is why the success test expects CarrierId 3.
            Find<ComboBox>("CarrierComboBox").SelectedIndex = 2;
            Click("SubmitButton");
            return true;
        }

        [Fact]
        public void SubmitPayNotificationSendsTheNotificationAndWritesTheResult()
        {
            var target = NewFile("notificacion.xml");

            RunWindow(new OperationController(new[] { "SubmitPayNotification", target }).Process, () => Fill("FOL-889"));

            // The target path holds the XML result. PaymentDate is the picker's date as eight
            // digits, and the reported PaymentId must appear in the service's records.
            var result = Utils.Utils.Deserialize<PayNotificationResultInfo>(File.ReadAllText(target));
            Assert.Equal("000", result.ResponseCode);
            Assert.Equal("20261209", result.PaymentDate);
            Assert.Equal(3, result.CarrierId);
            Assert.Contains($"\"PaymentId\": \"{result.PaymentId}\",", stub.Records);
            Assert.Contains("\"DocumentNumber\": \"FOL-889\",", stub.Records);
        }

        [Fact]
        public void AnEmptyFieldIsReportedAndNothingIsSent()
        {
            var target = NewFile("notificacion.xml");
            var notifications = stub.Count("PaymentId");

            // Fill completes as step one; the error step then waits for the validation message and
            // closes the window.
            RunWindow(new OperationController(new[] { "SubmitPayNotification", target }).Process, () => Fill(""), ErrorShownThenClose("Ingresa Número de documento."));

            // The PaymentId count is unchanged and no output file exists, which shows validation
            // stopped the operation before any request was sent.
            Assert.Equal(notifications, stub.Count("PaymentId"));
            Assert.False(File.Exists(target));
        }
    }
}
