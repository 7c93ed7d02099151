// Stand-in: the forms host (a server of the maker's, not at hand), the part that drives a module. It reads the
// module's manifest, loads the assembly it names, takes the static Instance of the class it names, starts it
// with a ModuleHost, makes edition contexts from its views and runs one job a command; Shutdown at the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml.Linq;
using Forms.Module.Common;
using Forms.Module.Common.Form;
using Forms.Module.Common.Insert;
using Forms.Module.Contracts;

namespace Forms.Host
{
    /// <summary>
    /// One run: the shared options, the module found through its manifest, and one small method a command.
    /// </summary>
    public sealed class Program
    {
        public const string Usage = @"usage: Forms.Host <command> [options]
  describe
  new
  edit <fiche.xml> [<data.json> <ActionType>]
  call <fiche.xml> <function> <params.json>
  html <fiche.xml> [width]
  pdf <fiche.xml> <out.pdf> [--blank]
  session <fiche.xml>
  read <fiche.xml>
options: --module <manifest, or its folder>  --context <ContextData.json>  --vsm <VSM data.json>
         --form <name>  --view <name>";

        /// <summary>
        /// The manifest used without --module: the module's build output, from this program's own folder (the
        /// build output of a project two folders below the repository root).
        /// </summary>
        private const string DefaultManifest = "../../../../../Forms.Modules.TEST_MODULE/bin/Debug/net48/Module.manifest.xml";

        private static readonly Dictionary<string, Func<Program, string>> s_commands = new Dictionary<string, Func<Program, string>>
        {
            { "describe", p => p.Describe() },
            { "new", p => p.New() },
            { "edit", p => p.Edit(p.Need(1), p.Arg(2), p.Arg(3)) },
            { "call", p => p.Call(p.Need(1), p.Need(2), p.Need(3)) },
            { "html", p => p.Html(p.Need(1), p.Arg(2)) },
            { "pdf", p => p.Pdf(p.Need(1), p.Need(2)) },
            { "session", p => p.Session(p.Need(1)) },
            { "read", p => p.Read(p.Need(1)) },
        };

        private readonly List<string> m_args = new List<string>();
        private readonly Dictionary<string, string> m_options = new Dictionary<string, string>();
        private readonly bool m_blank;
        private readonly ModuleHost m_host;
        private readonly ContextData m_contextData;
        private Assembly m_assembly;
        private IModule m_module;
        private IView m_view;

        public static int Main(string[] args)
        {
            try
            {
                Console.Out.Write(Run(Console.Error, args));
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e is ArgumentException ? e.Message : e.ToString());
                return 1;
            }
        }

        /// <summary>
        /// Runs one command and returns what it prints; the module's log entries go to <paramref name="log"/>.
        /// </summary>
        public static string Run(TextWriter log, params string[] args)
        {
            var program = new Program(args, log);
            Func<Program, string> command;
            if (!s_commands.TryGetValue(program.Need(0), out command))
                throw new ArgumentException(Usage);
            program.Load();
            try
            {
                return command(program);
            }
            finally
            {
                program.m_module.Shutdown();
            }
        }

        private Program(string[] args, TextWriter log)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--blank")
                    m_blank = true;
                else if (args[i].StartsWith("--"))
                {
                    string name = args[i++];
                    m_options[name] = i < args.Length ? args[i] : throw new ArgumentException(Usage);
                }
                else
                    m_args.Add(args[i]);
            }
            m_host = new ModuleHost(Option("--vsm"), log);
            m_contextData = Option("--context") == null ? new ContextData() : new JavaScriptSerializer().Deserialize<ContextData>(File.ReadAllText(Option("--context")));
        }

        private string Option(string name)
        {
            string value;
            return m_options.TryGetValue(name, out value) ? value : null;
        }

        private string Arg(int index)
        {
            return index < m_args.Count ? m_args[index] : null;
        }

        private string Need(int index)
        {
            return Arg(index) ?? throw new ArgumentException(Usage);
        }

        /// <summary>
        /// Loads the module as a host does: manifest, assembly, static Instance of the class, Startup.
        /// </summary>
        private void Load()
        {
            string path = Path.GetFullPath(Option("--module") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultManifest));
            if (Directory.Exists(path))
                path = Path.Combine(path, "Module.manifest.xml");
            ModuleManifest manifest = ModuleManifest.FromXml(File.ReadAllText(path));
            string assembly = manifest.AssemblyName.Split(',')[0];
            m_assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(path), assembly.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) ? assembly : assembly + ".dll"));
            m_module = (IModule)m_assembly.GetType(manifest.ClassName, true).GetProperty("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null, null);
            m_module.Startup(m_host);
        }

        /// <summary>
        /// The form named by --form, else the one whose model the fiche holds, else the first.
        /// </summary>
        private IForm Form(string ficheXml)
        {
            string name = Option("--form") ?? (ficheXml == null ? null : XDocument.Parse(ficheXml).Root.Name.LocalName);
            return m_module.Forms.First(f => name == null || f.Name == name || f.Model.Name == name);
        }

        /// <summary>
        /// An edition context on the form's view (--view, else the first) for a new fiche (null) or a stored one.
        /// </summary>
        private IEditionContext Open(IForm form, string ficheXml)
        {
            m_view = form.Views.First(v => Option("--view") == null || v.Name == Option("--view"));
            return m_view.CreateContext(new EditionContextInfo { ModelAsXml = ficheXml, ContextData = m_contextData });
        }

        private IEditionContext Open(string ficheFile)
        {
            string xml = ficheFile == null ? null : File.ReadAllText(ficheFile);
            return Open(Form(xml), xml);
        }

        private static ObjectNode ReadJson(string file)
        {
            return DataNode.FromJSON(File.ReadAllText(file)) as ObjectNode ?? throw new ArgumentException(file + ": not a JSON object");
        }

        private string Describe()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Module " + m_module.Name + " " + m_module.Id + ", built " + m_module.BuildDate.ToString("s"));
            foreach (IForm form in m_module.Forms)
            {
                sb.AppendLine("Form " + form.Name + " " + form.Id + (form.IsLetter ? " (letter)" : string.Empty));
                foreach (IView view in form.Views)
                    sb.AppendLine("  View " + view.Name + " " + view.Id);
                sb.AppendLine("  Model " + form.Model.Name + " " + form.Model.Id);
                foreach (IModelField field in form.Model.Fields)
                    sb.AppendLine("    Field " + field.Name + " (" + field.GetType().Name + ") " + field.Label);
                sb.AppendLine(form.Model.GetSchema());
            }
            foreach (IModuleParameter parameter in m_module.Parameters)
                sb.AppendLine("Parameter " + parameter.Name + " (" + parameter.GetType().Name + ") " + parameter.Id + " " + parameter.Description);
            foreach (INomenclature nomenclature in m_module.Nomenclatures)
                sb.AppendLine("Nomenclature " + nomenclature.Label + " " + nomenclature.Id);
            foreach (IPage page in m_module.Pages)
                sb.AppendLine("Page " + page.Name + " " + page.Id);
            foreach (IResource resource in m_module.Resources)
                sb.AppendLine("Resource " + resource.Name + " " + resource.ContentType + " " + resource.Content.Length + " bytes");
            return sb.ToString();
        }

        private string New()
        {
            IEditionContext context = Open(null);
            return context.GetData().ToJSON() + Environment.NewLine + context.GetModelAsXml(false) + Environment.NewLine;
        }

        private string Edit(string fiche, string data, string action)
        {
            IEditionContext context = Open(fiche);
            if (data != null)
                context.SetData(ReadJson(data), (ActionType)Enum.Parse(typeof(ActionType), action ?? "Default", true));
            var sb = new StringBuilder("HasError: " + context.HasError + Environment.NewLine);
            foreach (string error in ((IErrorsProvider)context).GetErrors())
                sb.AppendLine("Error: " + error);
            foreach (string warning in context.GetWarnings())
                sb.AppendLine("Warning: " + warning);
            return sb.AppendLine(context.GetModelAsXml(false)).ToString();
        }

        /// <summary>
        /// The host passes no execution request: the functions of a model take theirs unread.
        /// </summary>
        private string Call(string fiche, string function, string parameters)
        {
            IEditionContext context = Open(fiche);
            context.CallFunction(null, function, ReadJson(parameters));
            return context.GetModelAsXml(false) + Environment.NewLine;
        }

        private string Html(string fiche, string width)
        {
            IEditionContext context = Open(fiche);
            return (width == null ? context.GetViewAsHtml() : context.GetViewAsHtml(int.Parse(width))) + Environment.NewLine;
        }

        private string Pdf(string fiche, string output)
        {
            IEditionContext context = Open(fiche);
            byte[] pdf = m_blank ? ((IBlankPdfProvider)context).GetViewAsBlankPdf(true) : context.GetViewAsPdf();
            File.WriteAllBytes(output, pdf);
            return output + ": " + pdf.Length + " bytes" + Environment.NewLine;
        }

        private string Session(string fiche)
        {
            string serialized = Open(fiche).Serialize();
            return m_view.LoadContext(serialized).GetModelAsXml(false) + Environment.NewLine;
        }

        /// <summary>
        /// The typed reading a form script does: the host stores the fiche, the module's API queries it back
        /// (GetFormItems) and the module builds its typed item (CreateFormItem) from the host's FormItem.
        /// </summary>
        private string Read(string fiche)
        {
            string xml = File.ReadAllText(fiche);
            IForm form = Form(xml);
            m_host.Store(new FormItem { FormId = form.Id, Id = m_contextData.FicheId, PatientId = m_contextData.PatientId, ContentAsXml = xml });
            var context = (EditionContext)Open(form, null);
            Type[] types = m_assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(FormItemBase)) && !t.IsAbstract).ToArray();
            var sb = new StringBuilder();
            foreach (FormItemBase item in context.Model.ModuleAPI.DominhoService.SelectForms(types, null))
            {
                sb.AppendLine(item.GetType().Name + " " + item.Id);
                foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object value = property.GetValue(item, null);
                    var rows = value as IEnumerable<InsertItemBase>;
                    sb.AppendLine("  " + property.Name + ": " + (rows == null ? value : string.Empty));
                    foreach (InsertItemBase row in rows ?? new InsertItemBase[0])
                        sb.AppendLine("    " + row.GetData().ToJSON());
                }
            }
            return sb.ToString();
        }
    }
}
