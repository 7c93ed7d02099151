/*
 * Exercises the forms module by building entities from small XML fragments through
 * Entity.ReadEntity, then checking what they produce. Expressions are checked both by their value
 * from Evaluate and by the client script that GetAngularExpression writes. Elements are checked by
 * the HTML they write into a fragment writer, or, for the XY chart, by marker and label positions
 * read back from a generated PDF with the PrintingTests readers. Edition contexts are created
 * uninitialized, so only the fields a test assigns hold values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Forms.Module.Common;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Model;
using Xunit;

namespace Forms.Tests
{
    public class CommonTests
    {
        /// <summary>Reads one entity from its Module.xml element, as the module loader does.</summary>
        private static T Read<T>(string name, string content = "") where T : Entity
        {
            var document = new XmlDocument();
            // Each call gives the root element a fresh Guid Id, so entities read in one test never
            // share an identity; content is pasted in as raw markup and must already be
            // well-formed XML.
            document.LoadXml($"<{name} Id=\"{Guid.NewGuid()}\">{content}</{name}>");
            return Entity.ReadEntity<T>(new Dictionary<Guid, Entity>(), document.DocumentElement);
        }

        private static string Script(Expression expression)
        {
            var builder = new StringBuilder();
            // GetAngularExpression appends to the builder rather than returning text, so the
            // helper hands it an empty builder and returns whatever was appended.
            expression.GetAngularExpression(builder);
            return builder.ToString();
        }

        [Fact]
        public void ContextExpressionsReadContextDataOnTheServerAndContextOnTheClient()
        {
            var user = Read<UserIdExpression>("UserIdExpression");
            var session = Read<SessionIdExpression>("SessionIdExpression");
            // Context expressions read only ContextData, so a context with nothing else set serves.
            var context = (EditionContext)FormatterServices.GetUninitializedObject(typeof(EditionContext));

            // Before ContextData is assigned, the user id evaluates to null rather than failing.
            Assert.Null(user.Evaluate(context, null));
            context.ContextData = new Forms.Module.Contracts.ContextData { UserId = 42, SessionId = 7L };
            Assert.Equal(42, Assert.IsType<int>(user.Evaluate(context, null)));
            // SessionId is given as the long 7L, yet Evaluate returns an int, so the session
            // expression narrows the stored value.
            Assert.Equal(7, Assert.IsType<int>(session.Evaluate(context, null)));
            Assert.Equal("context.UserId", Script(user));
        }

        [Fact]
        public void StringLiteralIsEscapedInTheScript()
        {
            // The XML character reference &#10; becomes a newline in the parsed value, giving a
            // literal that holds a single quote, double quotes, a backslash and a line break.
            var literal = Read<StringExpression>("StringExpression", "<Value>l'été \"dit\" c:\\x&#10;fin</Value>");

            Assert.Equal("l'été \"dit\" c:\\x\nfin", literal.Evaluate(null, null));
            // In the script the value is wrapped in single quotes, and each quote, the backslash
            // and the newline are written with a backslash escape, while é is left as it is.
            Assert.Equal(@"'l\'été \""dit\"" c:\\x\nfin'", Script(literal));
        }

        [Fact]
        public void AddingDaysToAnEmptyDateGivesNoDate()
        {
            // The field operand is a null expression and the day count is 3; both evaluate with no
            // context or entry.
            var addDays = Read<AddDaysExpression>("AddDaysExpression",
                $"<FieldExpression><NullExpression Id=\"{Guid.NewGuid()}\"/></FieldExpression><DaysExpression><IntegerExpression Id=\"{Guid.NewGuid()}\"><Value>3</Value></IntegerExpression></DaysExpression>");

            // Adding 3 days to a missing date yields null, not an exception or a default date.
            Assert.Null(addDays.Evaluate(null, null));
        }

        [Fact]
        public void MathOfAnIntegerIsRealAndTotalSecondsConvertsTheDurationInTheScript()
        {
            // e raised to the integer 1 is about 2.718; compared with the real 2.5 this gives
            // true, whereas a result truncated to the integer 2 would give false.
            var greater = Read<GreaterThanExpression>("GreaterThanExpression",
                $"<LeftOperand><ExponentialExpression Id=\"{Guid.NewGuid()}\"><Operand><IntegerExpression Id=\"{Guid.NewGuid()}\"><Value>1</Value></IntegerExpression></Operand></ExponentialExpression></LeftOperand>" +
                $"<RightOperand><RealExpression Id=\"{Guid.NewGuid()}\"><Value>2.5</Value></RealExpression></RightOperand>");
            var seconds = Read<ToTotalSecondsExpression>("ToTotalSecondsExpression",
                $"<Operand><DurationExpression Id=\"{Guid.NewGuid()}\"><Value>00:02:00.5000000</Value></DurationExpression></Operand>");

            Assert.Equal(true, greater.Evaluate(null, null));
            // The duration 00:02:00.5 is 2 minutes plus half a second, which is 120.5 seconds,
            // returned as a decimal.
            Assert.Equal(120.5m, seconds.Evaluate(null, null));
            Assert.StartsWith("fm_ex_time_to_total_seconds(", Script(seconds));
        }

        private static string Html(ContainableElement element, string viewType = "Default")
        {
            var view = Read<View>("View", $"<ViewType>{viewType}</ViewType>");
            var text = new StringWriter();
            // Fragment conformance lets the element write its markup without a single document
            // root; the writer is disposed before the text is read, so everything has been
            // flushed.
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            {
                element.GenerateHtml(writer, (EditionContext)FormatterServices.GetUninitializedObject(typeof(EditionContext)), view, 300, false, false, false);
            }
            return text.ToString();
        }

        [Fact]
        public void ElementsBindTheirTextFilterAndLimitsInTheHtml()
        {
            var label = Read<ExpressionLabelElement>("ExpressionLabelElement", $"<Text><StringExpression Id=\"{Guid.NewGuid()}\"><Value>vu</Value></StringExpression></Text>");
            // In a Responsive view, a label whose text is a string expression binds the quoted
            // script of that expression through ng-bind.
            Assert.Contains("<label ng-bind=\"'vu'\"", Html(label, "Responsive"));

            var help = Read<NomenclatureDropDownListHelpElement>("NomenclatureDropDownListHelpElement",
                $"<Nomenclature><Nomenclature Id=\"{Guid.NewGuid()}\"/></Nomenclature><Filter><TrueExpression Id=\"{Guid.NewGuid()}\"/></Filter>");
            var registration = new RegistrationContext();
            // Registering the context adds the element's filter to the registration's filter list,
            // which the next assertion checks.
            help.RegisterContext(registration);
            Assert.Contains(help.Filter, registration.Filters);
            // The nomenclature is referenced by its Id in the "N" format (32 hex digits, no
            // hyphens), and the filter by "Filter_" followed by its Lid.
            Assert.Contains($"in fm_preparenomenclature(nomenclatures.{help.Nomenclature.Id:N}.items, Filter_{help.Filter.Lid}) |", Html(help));

            var culture = Thread.CurrentThread.CurrentCulture;
            // fr-FR uses a comma as its decimal separator, so finding "2.5" shows the limit is
            // written independently of the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                Assert.Contains("fm-y-max=\"2.5\"", Html(Read<XYChartElement>("XYChartElement", "<YMaxValue>2.5</YMaxValue>")));
            }
            finally
            {
                // Restored in finally so later tests running on this thread keep their culture
                // even if the assertion fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FilterNameMakesAnIdentifierOfADesignerName()
        {
            // Spaces, the apostrophe and the question mark each become an underscore, and é loses
            // its accent: "Date d'antécédent ?" turns into "Date_d_antecedent__".
            Assert.Equal("Date_d_antecedent__", Utils.FilterName("Date d'antécédent ?"));
            // A name that begins with a digit gets a leading underscore, as "2e étape" becomes
            // "_2e_etape".
            Assert.Equal("_2e_etape", Utils.FilterName("2e étape"));
        }

        /// <summary>
        /// A minimal form editor whose fields are a plain list that the tests fill directly.
        /// </summary>
        private sealed class Entry : ModelEditorBase
        {
            public readonly List<ModelFieldEditorBase> List = new List<ModelFieldEditorBase>();
            public Entry() : base(null, null) { }
            public override IEnumerable<ModelFieldEditorBase> Fields => List;
            /// <summary>
            /// Looks a field up by its descriptor name; List.Find returns null when no field has
            /// that name.
            /// </summary>
            public override ModelFieldEditorBase GetField(string name) => List.Find(f => f.Descriptor.Name == name);
            public override void CallRemoteFunction(Forms.Module.Contracts.IExecutionContext context, string name, Forms.Module.Contracts.ObjectNode parameters) { }
        }

        /// <summary>
        /// Draws an XY chart with one series for each repeating field, each row an (X, Y) pair, and
        /// gives the centres of its markers in series order and of its labels by their text.
        /// </summary>
        private static (double[] Markers, Dictionary<string, double> Labels) Chart(string xField, bool yField, string limits, params (object X, int Y)[][] series)
        {
            // The X field is read under the element name passed in, so it is either a
            // DateModelField or an IntegerModelField; the cast on the X editor depends on which
            // one it is.
            var x = Read<ModelField>(xField, "<Name>x</Name>");
            var y = Read<IntegerModelField>("IntegerModelField", "<Name>y</Name>");
            var form = new Entry();
            var xml = new StringBuilder();
            foreach (var rows in series)
            {
                // Each series gets its own repeating field named "rows", and every row becomes an
                // Entry holding one X editor and one Y editor.
                var field = new MultipleInsertModelFieldEditor<Entry>(form, Read<MultipleInsertModelField>("MultipleInsertModelField", "<Name>rows</Name>"));
                form.List.Add(field);
                foreach (var row in rows)
                {
                    var entry = new Entry();
                    // A null X value casts to a null DateTime? or int?, giving a row that has no X
                    // value.
                    entry.List.Add(x is DateModelField date ? new DateModelFieldEditor(entry, date) { Value = (DateTime?)row.X } : (ModelFieldEditorBase)new IntegerModelFieldEditor(entry, (IntegerModelField)x) { Value = (int?)row.X });
                    entry.List.Add(new IntegerModelFieldEditor(entry, y) { Value = row.Y });
                    field.Items.Add(entry);
                }
                xml.Append($"<XYChartSeriesElement Id=\"{Guid.NewGuid()}\"><Value><ModelValueSource Id=\"{Guid.NewGuid()}\"><Field><MultipleInsertModelField Ref=\"{field.Descriptor.Id}\"/></Field></ModelValueSource></Value>" +
                    $"<XAxisField><{xField} Ref=\"{x.Id}\"/></XAxisField>{(yField ? $"<YAxisField><IntegerModelField Ref=\"{y.Id}\"/></YAxisField>" : "")}</XYChartSeriesElement>");
            }
            var document = new XmlDocument();
            document.LoadXml($"<XYChartElement Id=\"{Guid.NewGuid()}\"><Series>{xml}</Series>{limits}</XYChartElement>");
            // The Ref attributes in the series XML resolve through this dictionary, so it must
            // hold the X and Y fields and every repeating field descriptor before the chart is
            // read.
            var entities = new Dictionary<Guid, Entity> { { x.Id, x }, { y.Id, y } };
            foreach (var field in form.List)
                entities.Add(field.Descriptor.Id, field.Descriptor);
            var chart = Entity.ReadEntity<XYChartElement>(entities, document.DocumentElement);
            var context = (EditionContext)FormatterServices.GetUninitializedObject(typeof(EditionContext));
            // The chart is drawn 400 wide into a new document, which is then written out in full
            // so its page can be parsed.
            var pdf = new Forms.Printing.Document { Content = chart.GeneratePdf(context, new PrintingContext(new Forms.Printing.Document()), form, 400) };
            var stream = new MemoryStream();
            pdf.WriteTo(stream);
            // Encoding 28591 is ISO-8859-1, which maps each byte to one character, so string
            // offsets equal the byte offsets that the cross-reference table records.
            var content = Encoding.GetEncoding(28591).GetString(stream.ToArray());
            // Takes the content stream of the first page object and inflates it if it is
            // compressed.
            var page = PrintingTests.Content(PrintingTests.Object(content, int.Parse(Regex.Match(content, @"/Type /Page .*?/Contents (\d+) 0 R").Groups[1].Value)));
            double Number(Group group) => double.Parse(group.Value, CultureInfo.InvariantCulture);
            var markers = Regex.Matches(page, @"1 0 0 1 (\S+) \S+ cm\s+q\s+\S+ 0 0 \S+ 0 10 cm\s+/S\d+ Do").Cast<Match>();
            var labels = Regex.Matches(page, @"1 0 0 1 (\S+) \S+ cm\s+[^Q]*?\(([^)]*)\) Tj\s+ET\s+1 0 0 1 (\S+) ").Cast<Match>();
            // A marker centre is its translated x plus 5. A label centre is its x plus half the x
            // of the translation that follows its text; for example, 100 and 20 give 110.
            return (markers.Select(m => Number(m.Groups[1]) + 5).ToArray(), labels.ToDictionary(m => m.Groups[2].Value, m => Number(m.Groups[1]) + Number(m.Groups[3]) / 2));
        }

        [Fact]
        public void XYChartPutsEveryPointOnTheTickOfItsValue()
        {
            // Two date series that begin on different days share one timeline.
            var dates = Chart("DateModelField", true, "", new[] { ((object)new DateTime(2020, 1, 9), 3), (new DateTime(2020, 1, 19), 4) }, new[] { ((object)new DateTime(2020, 1, 1), 1), (new DateTime(2020, 1, 5), 2) });
            // Markers come out in series order (9 and 19 January, then 1 and 5 January), and each
            // one must sit at the centre of its date label, so both series share one axis starting
            // on 1 January.
            Assert.Equal(new[] { "09/01", "19/01", "01/01", "05/01" }.Select(d => dates.Labels[d]), dates.Markers);
            // A date series of one row; a series without a Y field plots nothing.
            var single = Chart("DateModelField", true, "", new[] { ((object)new DateTime(2020, 1, 10), 3) });
            Assert.Equal(single.Labels["10/01"], Assert.Single(single.Markers));
            Assert.Empty(Chart("DateModelField", false, "", new[] { ((object)new DateTime(2020, 1, 10), 3) }).Markers);
            // Rows without a date plot nothing.
            Assert.Empty(Chart("DateModelField", true, "", new[] { ((object)null, 3) }).Markers);
            // Numbers that all lie above 0.
            var numbers = Chart("IntegerModelField", true, "", new[] { ((object)5, 1), (8, 2) });
            // With integer X values 5 and 8, each marker lands on the tick labelled with its
            // value.
            Assert.Equal(new[] { numbers.Labels["5"], numbers.Labels["8"] }, numbers.Markers);
            // An integer limit widens the range.
            var limited = Chart("IntegerModelField", true, $"<XMaxValueExpression><IntegerExpression Id=\"{Guid.NewGuid()}\"><Value>12</Value></IntegerExpression></XMaxValueExpression>", new[] { ((object)5, 1), (8, 2) });
            // The X maximum of 12 exceeds the largest value, 8, and still produces a tick labelled
            // "12".
            Assert.True(limited.Labels.ContainsKey("12"));
        }

        [Fact]
        public void InsertEntriesKnowTheirParentFieldAndIndexWhileTheyAreIn()
        {
            // No owning form or descriptor is needed for the items collection to track membership.
            var field = new MultipleInsertModelFieldEditor<Entry>(null, null);
            var index = Read<InsertIndexExpression>("InsertIndexExpression");
            Entry first = new Entry(), second = new Entry();

            field.Items.Add(first);
            // Inserting at index 0 shifts first to index 1, so the index comes from the current
            // position in Items rather than from the order in which entries were added.
            field.Items.Insert(0, second);
            Assert.Same(field, first.InsertParentModelField);
            Assert.Equal(1, index.Evaluate(null, first));
            Assert.Equal(0, index.Evaluate(null, second));

            field.Items.Remove(first);
            // Removing an entry clears its parent field, and its insert index then evaluates to
            // null.
            Assert.Null(first.InsertParentModelField);
            Assert.Null(index.Evaluate(null, first));

            field.Items.Clear();
            // Clear detaches every remaining entry, the same as removing each one.
            Assert.Null(second.InsertParentModelField);
        }
    }
}
