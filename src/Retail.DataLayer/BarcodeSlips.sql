-- Barcode label templates and their field rows, read by DLBarcodeSlips.FillData().
-- Positions, font sizes and heights are in 96-per-inch design units.
CREATE TABLE IF NOT EXISTS "BarcodeSlipTemplate" (
    "Id" serial PRIMARY KEY,
    "TemplateName" varchar(100) NOT NULL UNIQUE,
    "LabelPrintDensity" varchar(20) NOT NULL DEFAULT '203 dpi'
);

-- One row for each field a template may print (DataFor: StoreName, StorePhone, ItemDesc1,
-- ItemDesc2, ItemPrice, ItemCode, ItemBarcode, BatchExpiryDate, BatchDetails).
CREATE TABLE IF NOT EXISTS "BarcodeSlipTemplateField" (
    "Id" serial PRIMARY KEY,
    "TemplateId" integer NOT NULL REFERENCES "BarcodeSlipTemplate" ("Id") ON DELETE CASCADE,
    "DataFor" varchar(30) NOT NULL,
    "Enabled" boolean NOT NULL DEFAULT false,
    "FontSize" integer NOT NULL DEFAULT 0,
    "Xposition" integer NOT NULL DEFAULT 0,
    "Yposition" integer NOT NULL DEFAULT 0,
    "Height" integer NOT NULL DEFAULT 0,
    UNIQUE ("TemplateId", "DataFor")
);
