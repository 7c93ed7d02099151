/*
 * Drives the host's command-line entry point in-process. Each test gets a fresh temp folder
 * holding a stored fiche, a context file and a lookup data file. `Run` always appends the context
 * and lookup paths to the command, so every command sees the same patient and data. The tests
 * check the text that `Program.Run` returns, and check the separate log writer for errors. The
 * commands covered are describe, new, edit, call, html, pdf, session and read.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Forms.Host;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// One test a job of the stand-in host (stubs/Host), run in-process through the module it loads from its
    /// manifest and through Common, on input files each test writes.
    /// </summary>
    public class HostTests
    {
        /// <summary>
        /// A stored ATCD with three rows: ids 12, 3 and 7 of types MED, ALL and PSY. Only the first
        /// row has a date and a comment.
        /// </summary>
        private const string Fiche = @"<ATCD model_id=""3a2f39bfcecb4d8ebbeead45fcc8a932"">
  <antecedents>
    <incl_antecedents model_id=""7d9babb2120142ed82e366b335c184ec""><id>12</id><date_antecedent>01/02/2020</date_antecedent><type_antecedent>MED</type_antecedent><libelle_antecedent>Hypertension</libelle_antecedent><commentaire_antecedent>suivi</commentaire_antecedent></incl_antecedents>
    <incl_antecedents model_id=""7d9babb2120142ed82e366b335c184ec""><id>3</id><type_antecedent>ALL</type_antecedent><libelle_antecedent>Pénicilline</libelle_antecedent></incl_antecedents>
    <incl_antecedents model_id=""7d9babb2120142ed82e366b335c184ec""><id>7</id><type_antecedent>PSY</type_antecedent><libelle_antecedent>Dépression</libelle_antecedent></incl_antecedents>
  </antecedents>
  <uniqueId>u-1</uniqueId>
  <folder>DOSSIER-42</folder>
</ATCD>";

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and cannot
        /// see files written by another test.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "host-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Receives whatever `Program.Run` logs; the function test expects it to stay empty on
        /// success and to gain exactly one ERROR line on failure.
        /// </summary>
        private readonly StringWriter m_log = new StringWriter();

        public HostTests()
        {
            Directory.CreateDirectory(m_dir);
            File.WriteAllText(At("fiche.xml"), Fiche);
            // `FicheId` 5 is what the read command prints after the form name.
            File.WriteAllText(At("context.json"), @"{""FicheId"":5,""PatientId"":42,""UserId"":7,""PatientFirstName"":""Jeanne"",""PatientLastName"":""Durand"",""DocumentName"":""Antécédents""}");
            // The lookup data holds one entry per group, with ids 12, 3 and 7 matching the fiche
            // rows, so the export can find each of them; no entry has id 99.
            File.WriteAllText(At("vsm.json"), @"{""Antecedents"":[{""Id"":12,""TypeAntecedentId"":1,""Code"":""I10"",""Libelle"":""HTA"",""DateSaisieForEditing"":""01/02/2020""}],
                ""Allergies"":[{""Id"":3,""Code"":""PEN"",""Libelle"":""Pénicilline"",""Manifestation"":""urticaire"",""DateSaisie"":""2020-02-01""}],
                ""TroublesPsy"":[{""Id"":7,""CodeCim"":""F32"",""Libelle"":""Dépression"",""DateSaisie"":""2019-05-04""}]}");
        }

        private string At(string name) => Path.Combine(m_dir, name);

        /// <summary>
        /// Returns the command's output text; the extra arguments go after the test's own, so
        /// positional arguments keep their places.
        /// </summary>
        private string Run(params string[] args) =>
            Program.Run(m_log, args.Concat(new[] { "--context", At("context.json"), "--vsm", At("vsm.json") }).ToArray());

        /// <summary>
        /// Overwrites params.json on each call, so successive calls in one test do not mix their
        /// parameters.
        /// </summary>
        private string Call(string function, string parameters)
        {
            File.WriteAllText(At("params.json"), parameters);
            return Run("call", At("fiche.xml"), function, At("params.json"));
        }

        [Fact]
        public void DescribeListsTheModuleItsFormFieldsSchemaAndResources()
        {
            string text = Run("describe");
            Assert.Contains("Module TEST_MODULE", text);
            Assert.Contains("Form ATCD 342df8a3-ea7c-44ca-a752-d42c8f76ef5d", text);
            Assert.Contains("Field antecedents", text);
            Assert.Contains("field_id=\"8f8d246c48d845f78b7896dc039ec26c\"", text);
            Assert.Contains("Resource MAIN_CSS text/css", text);
        }

        [Fact]
        public void NewGivesTheClientDataAndAnEmptyModel()
        {
            string text = Run("new");
            Assert.StartsWith("{\"model\":{\"$type\":\"ATCD\"", text);
            Assert.Contains("<ATCD model_id=\"3a2f39bfcecb4d8ebbeead45fcc8a932\">", text);
        }

        [Fact]
        public void EditAppliesTheClientDataAndReportsTheRowBelowItsMinimum()
        {
            // The client data replaces the folder and leaves a single row whose id is -1 and whose
            // other fields are absent, then saves.
            File.WriteAllText(At("data.json"), @"{""model"":{""$type"":""ATCD"",""folder"":{""value"":""DOSSIER-43""},""antecedents"":{""items"":[
                {""model"":{""$typeId"":""7d9babb2120142ed82e366b335c184ec"",""id"":{""value"":-1},""type_antecedent"":{""value"":""MED""}}}]}}}");
            string text = Run("edit", At("fiche.xml"), At("data.json"), "Save");
            // The save reports exactly one error, on field id of row 0, yet the printed XML still
            // holds the new folder and id, so the values are applied even when validation fails.
            Assert.StartsWith("HasError: True", text);
            Assert.Single(text.Split('\n'), l => l.StartsWith("Error: antecedents(0) - id"));
            Assert.Contains("<folder>DOSSIER-43</folder>", text);
            Assert.Contains("<id>-1</id>", text);
        }

        [Fact]
        public void FunctionsFillTheImportAndTheAntecedentsOrTheErrorText()
        {
            // Opening sets the folder from `param_folder` and fills the import field with the
            // fiche's row ids grouped by type: MED under antecedent, ALL under allergie, PSY under
            // psychiatrie.
            string opened = Call("OuvrirATCDDistant", @"{""param_folder"":""DOSSIER-7"",""param_inclusion_cible"":""antecedents""}");
            Assert.Contains("<folder>DOSSIER-7</folder>", opened);
            Assert.Contains(@"[{""type"":""antecedent"",""list"":[12]},{""type"":""allergie"",""list"":[3]},{""type"":""psychiatrie"",""list"":[7]}]", opened);

            // `PARAMETERS` is itself a JSON string inside the JSON. Id 99 has no lookup entry, so
            // only three rows come back, each labelled as code, a space, then label.
            string exported = Call("ExportATCD", @"{""PARAMETERS"":""[{\""type\"":\""antecedent\"",\""list\"":[12,99]},{\""type\"":\""allergie\"",\""list\"":[3]},{\""type\"":\""psychiatrie\"",\""list\"":[7]}]""}");
            Assert.Equal(3, exported.Split(new[] { "<incl_antecedents" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<libelle_antecedent>I10 HTA</libelle_antecedent>", exported);
            Assert.Contains("<libelle_antecedent>PEN Pénicilline</libelle_antecedent>", exported);
            Assert.Contains("<libelle_antecedent>F32 Dépression</libelle_antecedent>", exported);
            Assert.DoesNotContain("<id>99</id>", exported);
            Assert.Equal(string.Empty, m_log.ToString());
            // Imports stored before the group was written as "psychiatrie" name it "psychologie".
            Assert.Contains("<libelle_antecedent>F32 Dépression</libelle_antecedent>", Call("ExportATCD", @"{""PARAMETERS"":""[{\""type\"":\""psychologie\"",\""list\"":[7]}]""}"));

            // Malformed `PARAMETERS` produces no rows; instead the output carries the French error
            // text and the log gets one ERROR line.
            string failed = Call("ExportATCD", @"{""PARAMETERS"":""[{not json""}");
            Assert.Contains("Une erreur est survenue lors de la récupération des antécédents", failed);
            Assert.DoesNotContain("<incl_antecedents", failed);
            Assert.Single(m_log.ToString().Split('\n'), l => l.StartsWith("ERROR: "));
        }

        [Fact]
        public void HtmlHoldsTheViewAndTheFunctionsScript()
        {
            // The view binds fields under `data.model` and calls each module function by name
            // after a prefix.
            string html = Run("html", At("fiche.xml"));
            Assert.Contains("fm-model=\"data.model.folder.value\"", html);
            Assert.Contains("data.model.antecedents.items", html);
            Assert.Contains("Call(prefix + \".ExportATCD\"", html);
            Assert.Contains("Call(prefix + \".OuvrirATCDDistant\"", html);
        }

        [Fact]
        public void PdfHoldsAFieldValue()
        {
            Run("pdf", At("fiche.xml"), At("fiche.pdf"));
            // Latin-1 maps each byte to one character, so the raw file can be searched as text;
            // the test relies on the field value appearing as plain bytes in the PDF.
            string pdf = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(At("fiche.pdf")));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("DOSSIER-42", pdf);
        }

        [Fact]
        public void SessionRestoresTheSavedModel()
        {
            // With no client data, edit prints some text before the XML; everything from the first
            // "<ATCD" on is the saved model, which session must reproduce exactly.
            string edited = Run("edit", At("fiche.xml"));
            string saved = edited.Substring(edited.IndexOf("<ATCD", StringComparison.Ordinal));
            Assert.Equal(saved, Run("session", At("fiche.xml")));
        }

        [Fact]
        public void ReadGivesTheTypedFicheAndItsAntecedents()
        {
            string text = Run("read", At("fiche.xml"));
            Assert.StartsWith("ATCD 5", text);
            Assert.Contains("folder: DOSSIER-42", text);
            // Counting occurrences of the insert model's `$typeId` finds one per stored row, three
            // in all.
            Assert.Equal(3, text.Split(new[] { "\"$typeId\":\"7d9babb2120142ed82e366b335c184ec\"" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("\"value\":\"Pénicilline\"", text);
        }
    }
}
