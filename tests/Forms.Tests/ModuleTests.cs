/*
 * Checks the module two ways. First it locates the module as a host would, from the manifest, and
 * compares the form and field layout its XML declares. Then it builds a context from the ATCD
 * form's first view, saves client data, and calls the open function. Finally it reads the
 * resulting XML back into the typed `ATCD` class, next to a blank fiche made from the same context
 * before any data was set.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Forms.Module.Common;
using Forms.Module.Contracts;
using Forms.Modules.TEST_MODULE;
using Forms.Modules.TEST_MODULE.Antecedents;
using Xunit;
using Form = Forms.Module.Common.Entities.Form;

namespace Forms.Tests
{
    public class ModuleTests
    {
        /// <summary>
        /// Shared by both tests to look up the ATCD form.
        /// </summary>
        private const string AtcdFormId = "342df8a3-ea7c-44ca-a752-d42c8f76ef5d";

        [Fact]
        public void ManifestLeadsToTheModuleWhoseModuleXmlDescribesTheAtcdFormAndItsInsert()
        {
            // As a host does: the manifest beside the assembly names the class that holds the module.
            var manifest = ModuleManifest.FromXml(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Module.manifest.xml")));
            // `throwOnError` is true, so a class name in the manifest that does not resolve fails
            // here rather than later as a null type.
            var type = Assembly.Load(manifest.AssemblyName).GetType(manifest.ClassName, true);
            // The static `Instance` property is read with a null target, and the test then expects
            // the same object as the singleton.
            var module = (IModule)type.GetProperty("Instance").GetValue(null);

            Assert.Same(Module_TEST_MODULE.Instance, module);
            Assert.Equal(manifest.Id, module.Id);
            Assert.Equal("TEST_MODULE", module.Name);
            Assert.Equal(manifest.Name, module.Name);

            var form = Assert.Single(module.Forms);
            Assert.Equal(new Guid(AtcdFormId), form.Id);
            Assert.Equal("ATCD", form.Name);
            Assert.Equal(new Guid("3a2f39bf-cecb-4d8e-bbee-ad45fcc8a932"), form.Model.Id);
            // Field order matters here: the first field, antecedents, is cast below as the
            // multiple-insert field.
            Assert.Equal(new[] { "antecedents", "erreur_recup_antecedent", "uniqueId", "folder", "actd_import" }, form.Model.Fields.Select(f => f.Name));
            Assert.Equal("ATCD", Assert.Single(form.Views).Name);

            var insert = Assert.Single(((IMultipleInsertModelField)form.Model.Fields.First()).Models);
            Assert.Equal(new Guid("7d9babb2-1201-42ed-82e3-66b335c184ec"), insert.Id);
            Assert.Equal("incl_antecedents", insert.Name);
            Assert.Equal(new[] { "id", "date_antecedent", "type_antecedent", "libelle_antecedent", "commentaire_antecedent" }, insert.Fields.Select(f => f.Name));
        }

        [Fact]
        public void StoredFicheIsReadBackAsAnAtcdWithItsAntecedents()
        {
            var module = Module_TEST_MODULE.Instance;
            var form = module.GetEntity<Form>(new Guid(AtcdFormId));
            // The cast to `EditionContext` gives access to `SetData`, `CallFunction` and
            // `GetModelAsXml`, which the rest of the test uses.
            var context = (EditionContext)((IForm)form).Views.First().CreateContext(new EditionContextInfo());
            // A new fiche stores every field as an empty element.
            var blank = (ATCD)module.CreateFormItem(context, form, new FormItem { ContentAsXml = context.GetModelAsXml(false) });

            // One PSY row with id 12 and an explicit null comment is saved into the model.
            context.SetData((ObjectNode)DataNode.FromJSON("{\"model\":{\"antecedents\":{\"items\":[{\"model\":{\"$typeId\":\"7d9babb2120142ed82e366b335c184ec\","
                + "\"id\":{\"value\":12},\"date_antecedent\":{\"value\":\"01/02/2020\"},\"type_antecedent\":{\"value\":\"PSY\"},"
                + "\"libelle_antecedent\":{\"value\":\"F32 Episode dépressif\"},\"commentaire_antecedent\":{\"value\":null}}}]}}}"), ActionType.Save);
            // Only `param_folder` is passed; the import field is still built from the saved row.
            context.CallFunction(null, "OuvrirATCDDistant", (ObjectNode)DataNode.FromJSON("{\"param_folder\":\"D1\"}"));
            var xml = context.GetModelAsXml(false);
            var atcd = (ATCD)module.CreateFormItem(context, form, new FormItem { ContentAsXml = xml });

            Assert.StartsWith("<ATCD model_id=\"3a2f39bfcecb4d8ebbeead45fcc8a932\">", xml);
            Assert.Equal("D1", atcd.folder);
            // The PSY row from `SetData` ends up grouped under "psychiatrie" in the import list.
            Assert.Equal("[{\"type\":\"psychiatrie\",\"list\":[12]}]", atcd.actd_import);
            Assert.Null(atcd.erreur_recup_antecedent);
            var row = Assert.Single(atcd.antecedents);
            // The null comment survives the XML round trip as null rather than an empty string.
            Assert.Equal(new object[] { 12, "01/02/2020", "PSY", "F32 Episode dépressif", null },
                new object[] { row.id, row.date_antecedent, row.type_antecedent, row.libelle_antecedent, row.commentaire_antecedent });

            // The empty elements of a new fiche read back as null for both the row list and the
            // string fields.
            Assert.Null(blank.antecedents);
            Assert.Null(blank.folder);
            Assert.Null(blank.actd_import);
            Assert.Null(blank.uniqueId);
        }
    }
}
