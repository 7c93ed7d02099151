/*
 * Checks the module contract types at the points where data crosses a format: JSON text into
 * DataNode trees and back, Convention's XML reads and writes of nullable values, a Role tree
 * turned into data nodes, service contracts through DataContractSerializer and XmlSerializer, and
 * the module manifest through its XML form. Each test stands alone; DataContractRoundTrip is the
 * only shared helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Services.Anesthesie;
using Forms.Module.Contracts.Services.Biologie;
using Forms.Module.Contracts.Services.Easily;
using Forms.Module.Contracts.Services.Prescription;
using Xunit;

namespace Forms.Tests
{
    public class ContractsTests
    {
        [Fact]
        public void DataNodesParseAndPrintNestedObjectsAndArrays()
        {
            // Whitespace around tokens is accepted, and the array mixes every value kind: number,
            // negative decimal, escaped string, boolean, null and a nested object.
            var node = (ObjectNode)DataNode.FromJSON(" { \"a\" : [1, -2.5, \"x\\\"y\", true, null, { \"b\": false }], \"c\": {} } ");

            var array = node.GetArray("a");
            Assert.Equal(6, array.Count);
            Assert.Equal(-2.5m, ((NumberNode)array[1]).Value);
            Assert.Equal("x\"y", ((StringNode)array[2]).Value);
            Assert.IsType<NullNode>(array[4]);
            Assert.Equal(false, ((ObjectNode)array[5]).GetBool("b"));
            // ToJSON prints compactly with no spaces, keeps member order, re-escapes the quote,
            // and writes the empty object as {}.
            Assert.Equal("{\"a\":[1,-2.5,\"x\\\"y\",true,null,{\"b\":false}],\"c\":{}}", node.ToJSON());
            // Numbers are decimals, so the exponent form 1.5E3 is read as exactly 1500.
            Assert.Equal(1500m, ((ObjectNode)DataNode.FromJSON("{\"e\": 1.5E3}")).GetNumber("e"));
        }

        [Fact]
        public void DataNodesGiveNullOnMalformedInput()
        {
            // An unterminated array and a missing colon both yield null instead of throwing.
            Assert.Null(DataNode.FromJSON("{\"a\": [1, 2"));
            Assert.Null(DataNode.FromJSON("{\"a\" 1}"));
        }

        [Fact]
        public void ConventionWritesAndReadsValuesAndNulls()
        {
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder))
            {
                writer.WriteStartElement("root");
                Convention.WriteString(writer, "s", "été <1>");
                // The null and empty strings are written differently, so reading them back keeps
                // them distinct.
                Convention.WriteString(writer, "n", null);
                Convention.WriteString(writer, "e", "");
                Convention.WriteNullableInteger(writer, "i", 42);
                Convention.WriteNullableDateTime(writer, "d", new DateTime(2019, 3, 15, 10, 20, 30));
                Convention.WriteNullableDateTime(writer, "dn", null);
                writer.WriteEndElement();
            }
            var document = new XmlDocument();
            document.LoadXml(builder.ToString());
            Func<string, XmlElement> element = name => (XmlElement)document.DocumentElement.SelectSingleNode(name);

            Assert.Equal("été <1>", Convention.ReadString(element("s")));
            Assert.Null(Convention.ReadString(element("n")));
            Assert.Equal("", Convention.ReadString(element("e")));
            Assert.Equal(42, Convention.ReadNullableInteger(element("i")));
            // ReadNullableInteger on the element written for a null string also gives null, so the
            // same null marker serves both the string and the integer readers.
            Assert.Null(Convention.ReadNullableInteger(element("n")));
            Assert.Equal(new DateTime(2019, 3, 15, 10, 20, 30), Convention.ReadNullableDateTime(element("d")));
            Assert.Null(Convention.ReadNullableDateTime(element("dn")));
        }

        [Fact]
        public void RoleOfALinkedTreeIsWrittenOnceWithItsParent()
        {
            var parent = new Role { Code = 1, SousRoles = new List<Role>() };
            var child = new Role { Code = 2, RoleParent = parent };
            parent.SousRoles.Add(child);

            // The child points to its parent and the parent's list contains the child, so the
            // graph has a cycle.
            var node = child.GetData();

            Assert.Equal(1m, node.GetObject("RoleParent").GetNumber("Code"));
            // When the parent is written from the child's side, its SousRoles is empty, so the
            // back-reference is not followed again and the cycle does not recurse.
            Assert.Empty(node.GetObject("RoleParent").GetArray("SousRoles"));
        }

        private static T DataContractRoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, value);
            // The stream is rewound before reading; otherwise ReadObject would start at the end of
            // what was just written.
            stream.Position = 0;
            return (T)serializer.ReadObject(stream);
        }

        [Fact]
        public void ServiceContractsKeepTheirValuesThroughTheirSerializers()
        {
            // Three levels of nesting, each with a list (Prescription to Element to Posologie),
            // with nested Rythme and Duree objects inside.
            var prescription = new Prescription { Id = 4, Cr = "cr", Elements = new List<Element> { new Element { Id = 9, Posologies = new List<Posologie> {
                new Posologie { Rythme = new Rythme { NombreFoisJour = 3 }, Duree = new Duree { DureeValeur = 5 } } } } } };

            var read = DataContractRoundTrip(prescription);
            Assert.Equal("cr", read.Cr);
            Assert.Equal(9, read.Elements.Single().Id);
            Assert.Equal(3, read.Elements.Single().Posologies.Single().Rythme.NombreFoisJour);
            Assert.Equal(5, read.Elements.Single().Posologies.Single().Duree.DureeValeur);
            Assert.Equal(new[] { AnalyseLoadSetting.Nabm }, DataContractRoundTrip(new[] { AnalyseLoadSetting.Nabm }));

            var xml = new XmlSerializer(typeof(acteur));
            var writer = new StringWriter();
            // 10001234567 is above Int32.MaxValue (2147483647), so this checks that a value
            // needing more than 32 bits survives the element text both ways.
            xml.Serialize(writer, new acteur { noRPPS = 10001234567 });
            Assert.Contains("<noRPPS>10001234567</noRPPS>", writer.ToString());
            Assert.Equal(10001234567, ((acteur)xml.Deserialize(new StringReader(writer.ToString()))).noRPPS);
        }

        [Fact]
        public void ModuleManifestRoundTrips()
        {
            var manifest = new ModuleManifest
            {
                Id = Guid.NewGuid(),
                Name = "Module",
                Version = "1.2.3",
                ContractsVersion = "4.5",
                CreationDate = new DateTime(2020, 1, 2),
                ClassName = "Forms.Modules.Test.Module",
                AssemblyName = "Forms.Modules.Test",
            };

            // The manifest goes through its XML string form and back, and the checks then compare
            // the read copy with the original field by field.
            var read = ModuleManifest.FromXml(ModuleManifest.ToXml(manifest));

            Assert.Equal(manifest.Id, read.Id);
            Assert.Equal(manifest.Name, read.Name);
            Assert.Equal(manifest.Version, read.Version);
            Assert.Equal(manifest.CreationDate, read.CreationDate);
            Assert.Equal(manifest.ClassName, read.ClassName);
            Assert.Equal(manifest.AssemblyName, read.AssemblyName);
        }
    }
}
