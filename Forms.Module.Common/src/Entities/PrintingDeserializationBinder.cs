/*
 * Maps type names found in serialized data to types during deserialization. Names in the
 * Forms.Printing namespace are resolved against the loaded assembly named "Forms.Printing",
 * ignoring the assembly name recorded in the data. Generic lists of four nested printing types are
 * rebuilt around that assembly's qualified name. All other names go to Type.GetType without an
 * assembly name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Reflection;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Model;
using Forms.Printing;
using Forms.Printing.Ttf;

namespace Forms.Module.Common.Entities
{
    internal sealed class PrintingDeserializationBinder : SerializationBinder
    {
        private ModelEditorBase _model;
        private Assembly assembly;

        public PrintingDeserializationBinder(ModelEditorBase model)
        {
            _model = model;
            // The assembly is looked up once, among assemblies already loaded in the current
            // AppDomain, when the binder is created.
            assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Forms.Printing");
        }

        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Also matches Forms.Printing.Ttf types, since they share the prefix; the recorded
            // assemblyName is never used.
            if (typeName.StartsWith("Forms.Printing"))
            {
                return assembly.GetType(typeName);
            }
            else if (typeName.StartsWith("System.Collections.Generic.List`1[[Forms.Printing."))
            {
                // A list type name embeds its element type's assembly-qualified name, so the
                // element type is fetched from the loaded assembly and the list name is rebuilt
                // around it. List element types other than the four below leave type null.
                System.Type type = null;
                if (typeName.StartsWith("System.Collections.Generic.List`1[[Forms.Printing.Text+Line,"))
                {
                    // "+" separates a nested type from its declaring type in reflection names, so
                    // this is Line nested in Text.
                    string at = assembly.GetType("Forms.Printing.Text+Line").AssemblyQualifiedName;
                    type = System.Type.GetType("System.Collections.Generic.List`1[[" + at + "]]");
                }
                else if (typeName.StartsWith("System.Collections.Generic.List`1[[Forms.Printing.Text+LinePart"))
                {
                    string at = assembly.GetType("Forms.Printing.Text+LinePart").AssemblyQualifiedName;
                    type = System.Type.GetType("System.Collections.Generic.List`1[[" + at + "]]");
                }
                else if (typeName.StartsWith("System.Collections.Generic.List`1[[Forms.Printing.Ttf.HmtxTable+Entry"))
                {
                    string at = assembly.GetType("Forms.Printing.Ttf.HmtxTable+Entry").AssemblyQualifiedName;
                    type = System.Type.GetType("System.Collections.Generic.List`1[[" + at + "]]");
                }
                else if (typeName.StartsWith("System.Collections.Generic.List`1[[Forms.Printing.Ttf.NameTable+Record"))
                {
                    string at = assembly.GetType("Forms.Printing.Ttf.NameTable+Record").AssemblyQualifiedName;
                    type = System.Type.GetType("System.Collections.Generic.List`1[[" + at + "]]");
                }
                return type;
            }
            else
            {
                // Without an assembly name, Type.GetType searches only the calling assembly and
                // the core library.
                return System.Type.GetType(typeName);
            }
        }
    }
}
