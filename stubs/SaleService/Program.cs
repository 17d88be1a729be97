// Stand-in for the RPM sale SOAP service (SaleService.asmx) that mrRPM's SaleService proxy calls.
// Started with: dotnet run --project stubs/SaleService -- --urls http://127.0.0.1:5080 [--data FILE] [--records FILE]
using dorladex.Stubs.SaleService;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
var data = builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "SaleServiceData.json");
var records = builder.Configuration["records"] ?? "SaleServiceRecords.json";

builder.Services.AddSoapCore();
builder.Services.AddSingleton<ISaleService>(new SaleServiceStub(data, records));

var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<ISaleService>("/SaleService.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();
