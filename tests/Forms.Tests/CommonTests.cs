using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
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
            document.LoadXml($"<{name} Id=\"{Guid.NewGuid()}\">{content}</{name}>");
            return Entity.ReadEntity<T>(new Dictionary<Guid, Entity>(), document.DocumentElement);
        }

        private static string Script(Expression expression)
        {
            var builder = new StringBuilder();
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

            Assert.Null(user.Evaluate(context, null));
            context.ContextData = new Forms.Module.Contracts.ContextData { UserId = 42, SessionId = 7L };
            Assert.Equal(42, Assert.IsType<int>(user.Evaluate(context, null)));
            Assert.Equal(7, Assert.IsType<int>(session.Evaluate(context, null)));
            Assert.Equal("context.UserId", Script(user));
        }

        [Fact]
        public void StringLiteralIsEscapedInTheScript()
        {
            var literal = Read<StringExpression>("StringExpression", "<Value>l'été \"dit\" c:\\x&#10;fin</Value>");

            Assert.Equal("l'été \"dit\" c:\\x\nfin", literal.Evaluate(null, null));
            Assert.Equal(@"'l\'été \""dit\"" c:\\x\nfin'", Script(literal));
        }

        [Fact]
        public void AddingDaysToAnEmptyDateGivesNoDate()
        {
            var addDays = Read<AddDaysExpression>("AddDaysExpression",
                $"<FieldExpression><NullExpression Id=\"{Guid.NewGuid()}\"/></FieldExpression><DaysExpression><IntegerExpression Id=\"{Guid.NewGuid()}\"><Value>3</Value></IntegerExpression></DaysExpression>");

            Assert.Null(addDays.Evaluate(null, null));
        }

        [Fact]
        public void MathOfAnIntegerIsRealAndTotalSecondsConvertsTheDurationInTheScript()
        {
            var greater = Read<GreaterThanExpression>("GreaterThanExpression",
                $"<LeftOperand><ExponentialExpression Id=\"{Guid.NewGuid()}\"><Operand><IntegerExpression Id=\"{Guid.NewGuid()}\"><Value>1</Value></IntegerExpression></Operand></ExponentialExpression></LeftOperand>" +
                $"<RightOperand><RealExpression Id=\"{Guid.NewGuid()}\"><Value>2.5</Value></RealExpression></RightOperand>");
            var seconds = Read<ToTotalSecondsExpression>("ToTotalSecondsExpression",
                $"<Operand><DurationExpression Id=\"{Guid.NewGuid()}\"><Value>00:02:00.5000000</Value></DurationExpression></Operand>");

            Assert.Equal(true, greater.Evaluate(null, null));
            Assert.Equal(120.5m, seconds.Evaluate(null, null));
            Assert.StartsWith("fm_ex_time_to_total_seconds(", Script(seconds));
        }

        [Fact]
        public void FilterNameMakesAnIdentifierOfADesignerName()
        {
            Assert.Equal("Date_d_antecedent__", Utils.FilterName("Date d'antécédent ?"));
            Assert.Equal("_2e_etape", Utils.FilterName("2e étape"));
        }

        private sealed class Entry : ModelEditorBase
        {
            public Entry() : base(null, null) { }
            public override IEnumerable<ModelFieldEditorBase> Fields => new ModelFieldEditorBase[0];
            public override ModelFieldEditorBase GetField(string name) => null;
            public override void CallRemoteFunction(Forms.Module.Contracts.IExecutionContext context, string name, Forms.Module.Contracts.ObjectNode parameters) { }
        }

        [Fact]
        public void InsertEntriesKnowTheirParentFieldAndIndexWhileTheyAreIn()
        {
            var field = new MultipleInsertModelFieldEditor<Entry>(null, null);
            var index = Read<InsertIndexExpression>("InsertIndexExpression");
            Entry first = new Entry(), second = new Entry();

            field.Items.Add(first);
            field.Items.Insert(0, second);
            Assert.Same(field, first.InsertParentModelField);
            Assert.Equal(1, index.Evaluate(null, first));
            Assert.Equal(0, index.Evaluate(null, second));

            field.Items.Remove(first);
            Assert.Null(first.InsertParentModelField);
            Assert.Null(index.Evaluate(null, first));

            field.Items.Clear();
            Assert.Null(second.InsertParentModelField);
        }
    }
}
