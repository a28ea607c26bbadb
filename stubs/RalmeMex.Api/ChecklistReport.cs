// Part of the web API stand-in: the checklist report. The submitted checklists (the app's Checklist JSON,
// kept under "Checklists") of a store between two dates, their names in a language (the translations of
// their text ids), one row a question, and the report file made of the rows: XLSX, CSV or PDF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.Json.Nodes;

namespace RalmeMex.Api
{
    internal sealed class ChecklistReport
    {
        private static readonly string[] Columns = { "Store", "Department", "Checklist", "Submitted", "Status", "Question", "Required", "Response", "Compliant" };
        private readonly JsonObject _root;
        private readonly string _language;

        public ChecklistReport(JsonObject root, string language)
        {
            _root = root;
            _language = language;
        }

        /// <summary>
        /// The checklists submitted in the store on the days from the first date to the last (as the
        /// device's clock read), oldest first; none when a date does not read as one.
        /// </summary>
        public IEnumerable<JsonObject> Submitted(string store, string from, string to)
        {
            if (!DateTime.TryParse(from, CultureInfo.InvariantCulture, DateTimeStyles.None, out var first) || !DateTime.TryParse(to, CultureInfo.InvariantCulture, DateTimeStyles.None, out var last))
            {
                return Enumerable.Empty<JsonObject>();
            }

            return _root.Items("Checklists").Where(c => Json.Same(c.Text("LocationIdentifier"), store) && SubmittedAt(c) is DateTime submitted && submitted.Date >= first.Date && submitted.Date <= last.Date)
                .OrderBy(c => SubmittedAt(c));
        }

        /// <summary>The status a report filter names: Completed, PartiallyCompleted or NotCompleted.</summary>
        public static string Status(JsonObject checklist)
        {
            var percent = double.TryParse(checklist.Text("CompletionPercent"), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
            return percent >= 100 ? "Completed" : percent > 0 ? "PartiallyCompleted" : "NotCompleted";
        }

        public string AreaName(JsonObject checklist) => Translation(checklist.Text("ListAreaTextId")) ?? checklist.Text("ListAreaName");

        public string ListName(JsonObject checklist) => Translation(checklist.Text("NameTextId")) ?? checklist.Text("AlteredListName") ?? checklist.Text("ListKey");

        /// <summary>
        /// The heading and one row for each question of the checklists whose required flag ("Yes" or "No") is asked.
        /// </summary>
        public List<string[]> Rows(IEnumerable<JsonObject> checklists, ISet<string> required)
        {
            var rows = new List<string[]> { Columns };
            foreach (var checklist in checklists)
            {
                var store = StoreApi.Store(_root, checklist.Text("LocationIdentifier"))?.Text("LocationName");
                foreach (var question in (checklist["Questions"] as JsonArray ?? new JsonArray()).OfType<JsonObject>()
                    .Where(q => required.Contains(q.Text("RequiredFlag") == "true" ? "Yes" : "No")))
                {
                    var compliant = question.Text("IsCompliant");
                    rows.Add(new[]
                    {
                        store, AreaName(checklist), ListName(checklist), SubmittedAt(checklist)?.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture), Status(checklist),
                        Translation(question.Text("QuestionTextId")), question.Text("RequiredFlag") == "true" ? "Yes" : "No",
                        string.Join("; ", question.Items("QuestionResponse").Select(r => r.Text("QuestionResponseItemValue")).Where(v => !string.IsNullOrEmpty(v))),
                        compliant == "true" ? "Yes" : compliant == "false" ? "No" : string.Empty,
                    });
                }
            }

            return rows;
        }

        /// <summary>The rows as a file of the format (XLSX, CSV or PDF), or null for another format.</summary>
        public static byte[] File(List<string[]> rows, string format)
        {
            switch (format?.ToUpperInvariant())
            {
                case "CSV":
                    return Encoding.UTF8.GetBytes(string.Join("\r\n", rows.Select(row => string.Join(",", row.Select(value => "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"")))) + "\r\n");
                case "XLSX":
                    return Xlsx(rows);
                case "PDF":
                    return Pdf(rows);
                default:
                    return null;
            }
        }

        private static DateTime? SubmittedAt(JsonObject checklist)
        {
            return DateTimeOffset.TryParse(checklist.Text("SubmittedDeviceTime"), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var submitted) ? submitted.DateTime : null;
        }

        private string Translation(string textId)
        {
            return (_root["Translations"] as JsonObject).Items("TextValueTranslations")
                .FirstOrDefault(t => t.Text("TextId") == textId && Json.Same(t.Text("LanguageCode"), _language))?.Text("TextValue");
        }

        /// <summary>A workbook of one sheet, the rows as inline strings.</summary>
        private static byte[] Xlsx(List<string[]> rows)
        {
            const string Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = $"<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"{Relationships}/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = $"<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"{Relationships}\"><sheets><sheet name=\"Checklists\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = $"<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"{Relationships}/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>"
                    + string.Concat(rows.Select(row => "<row>" + string.Concat(row.Select(value => $"<c t=\"inlineStr\"><is><t>{SecurityElement.Escape(value ?? string.Empty)}</t></is></c>")) + "</row>"))
                    + "</sheetData></worksheet>",
            };
            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    foreach (var part in parts)
                    {
                        using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        {
                            writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + part.Value);
                        }
                    }
                }

                return stream.ToArray();
            }
        }

        /// <summary>A document of A4 pages, one line a row, in Helvetica.</summary>
        private static byte[] Pdf(List<string[]> rows)
        {
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var pages = new List<string>();
            foreach (var page in rows.Select((row, index) => (row, index)).GroupBy(r => r.index / 70, r => string.Join(" | ", r.row)))
            {
                var text = "BT /F1 7 Tf 11 TL 20 825 Td" + string.Concat(page.Select(line => " (" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '")) + " ET";
                objects.Add($"<< /Length {Encoding.Latin1.GetByteCount(text)} >>\nstream\n{text}\nendstream");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count} 0 R >>");
                pages.Add($"{objects.Count} 0 R");
            }

            objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", pages)}] /Count {pages.Count} >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var index = 0; index < objects.Count; index++)
            {
                offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{index + 1} 0 obj\n{objects[index]}\nendobj\n");
            }

            var table = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            offsets.ForEach(offset => pdf.Append($"{offset:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{table}\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }
    }
}
