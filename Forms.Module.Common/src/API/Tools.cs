using Forms.Module.Common.Entities;
using Forms.Module.Common.Model;
using Forms.Module.Common.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Outil Api du module 
    /// </summary>
    /// <remarks>
    /// Cette classe contient des méthodes "passes-plats" sur les méthodes du service.
    /// </remarks>
    public sealed class Tools : ModuleAPIService
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public Tools(ModuleAPI moduleAPI) : base(moduleAPI)
        {
        }

        /// <summary>
        /// Calculer l'age d'un patient
        /// </summary>
        /// <param name="birthDate">Date de naissance du patient</param>
        /// <returns>L'age en mois pour le type Mois, sinon en années</returns>
        public int CalculerAge(DateTime birthDate, DateTime referenceDate, AgeResultType resultType)
        {
            // Any value that is not Month falls to the year branch, including AgeResultType.Day,
            // so Day returns whole years and never days.
            switch (resultType)
            {
                case AgeResultType.Year:
                default:
                    int result = referenceDate.Year - birthDate.Year;
                    // Removes one year when the birthday has not yet come in the reference year.
                    // Example: born 2000-06-15, reference 2020-06-14 gives 20 - 1 = 19.
                    if (referenceDate.Month < birthDate.Month || (referenceDate.Month == birthDate.Month && referenceDate.Day < birthDate.Day)) result--;
                    return result;

                case AgeResultType.Month:
                    // Counts months as year*12+month on both sides. The next two lines add one and
                    // then remove one, so the net effect is minus one when the reference day is
                    // before the birth day. Example: born 2020-01-15, reference 2020-03-14 gives 2
                    // - 1 = 1 month. With reference 2020-03-15 the result is 2.
                    int monthCount = (referenceDate.Year * 12) + referenceDate.Month;
                    monthCount -= (birthDate.Year * 12) + birthDate.Month;
                    if (referenceDate.Day >= birthDate.Day) monthCount++;
                    monthCount--;
                    return monthCount;
            }
        }

        /// <summary>
        /// Modifie une chaine de caractère en imputant avec les valeurs de %TagName%
        /// </summary>
        /// <param name="sourceString">The original string containig the tags to be replaced</param>
        /// <param name="tagDefinitions">Un dictionnaire avec la valeur (string) et une string de remplacement (Value)</param>
        public string ReplaceTagsIn(string sourceString, Dictionary<string, string> tagDefinitions)
        {
            // Text between two '%' signs is a tag name. An unmatched tag is dropped and writes
            // nothing. A '%' left open at the end drops everything after it. "%%" yields nothing,
            // so a literal '%' cannot be written.
            var result = new StringBuilder();
            var inTag = false;
            var tagName = new StringBuilder();
            foreach (var c in sourceString)
            {
                if (inTag)
                {
                    if (c == '%')
                    {
                        var kTagName = tagName.ToString();
                        // Only the tag name is lowered, with the current culture, and the
                        // comparison with the keys is exact. Dictionary keys must therefore be
                        // written in lower case or they never match.
                        var kTagNameLower = kTagName.ToLower();
                        tagName.Length = 0;
                        // Linear scan over the dictionary; the first matching key wins, and its
                        // value is appended unchanged.
                        foreach (var value in tagDefinitions)
                        {
                            if (value.Key == kTagNameLower)
                            {
                                result.Append(value.Value); break;
                            }
                        }

                        inTag = false;
                    }
                    else { tagName.Append(c); }
                }
                else
                {
                    if (c == '%') { inTag = true; }
                    else { result.Append(c); }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Produit un fichier CSV à partir d'un multiple insert et d'une liste de champs interrogeables.
        /// </summary>
        /// <remarks>
        /// Les champs sont reccherchés l'un après l'autre dans le multiple insert à partir de son id.
        /// </remarks>
        /// <typeparam name="T">Le type des items du multiple insert.</typeparam>
        /// <param name="insert">Le multiple insert dont on veut renvoyer les données.</param>
        /// <param name="queryableFields">Les champs à renvoyer.</param>
        /// <returns>La représentation binaire du fichier.</returns>
        public byte[] GetCsvFile<T>(MultipleInsertModelFieldEditor<T> insert, params QueryableModelField[] queryableFields) 
            where T : ModelEditorBase
        {
            //Construction du fichier CSV
            var fichierCsv = new CsvFile();
            // Resolves each queried field by id from the module descriptor above the model. The
            // query is lazy, so it runs again for every inserted item.
            var champs = queryableFields.Select(qf => Model.Descriptor.GetAncestor<Entities.Module>().Descriptor.GetEntity<ModelField>(qf.Id));
            foreach (var insertedItem in insert.Items)
            {
                var row = new CsvRow();
                foreach (var field in champs)
                {
                    CsvColumn col;
                    // Columns are created on first sight, in the order of queryableFields, so the
                    // header follows that order. With no items there are no columns, and the
                    // output is a single line break.
                    if (!fichierCsv.Columns.TryGetValue(field.Id, out col))
                    {
                        col = new CsvColumn(field.Id, field.Label != null ? field.Label.French : null);
                        fichierCsv.Columns.Add(field.Id, col);
                    }

                    // The field is looked up by its filtered name. A missing editor leaves the
                    // cell absent, and it is written as empty.
                    var fieldEditor = insertedItem.GetField(field.FilteredName);
                    if (fieldEditor == null)
                    {
                        //do nothing
                    }
                    else if ((field) is Entities.StringModelField)
                    {
                        row[field.Id] = ((StringModelFieldEditor)fieldEditor).Value;
                    }
                    else if ((field) is Entities.BooleanModelField)
                    {
                        // Booleans are written as the French words Vrai and Faux, whatever the
                        // current culture.
                        row[field.Id] = ((BooleanModelFieldEditor)fieldEditor).Value ? "Vrai" : "Faux";
                    }
                    else if ((field) is Entities.IntegerModelField)
                    {
                        var editorInteger = (IntegerModelFieldEditor)fieldEditor;
                        if (editorInteger.Value != null)
                        {
                            // Numbers and dates use the current culture. The decimal separator may
                            // therefore be a comma, which is why ';' is used as the separator.
                            row[field.Id] = ((int)editorInteger.Value).ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else if ((field) is Entities.RealModelField)
                    {
                        var editorReal = (RealModelFieldEditor)fieldEditor;
                        if (editorReal.Value != null)
                        {
                            row[field.Id] = ((double)editorReal.Value).ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    else if ((field) is Entities.DateModelField)
                    {
                        var editorDate = (DateModelFieldEditor)fieldEditor;
                        if (editorDate.Value != null)
                        {
                            // A value at exactly 00:00 is treated as a pure date and written in
                            // the short date format "d". Any other time is written as date plus
                            // short time "g". Seconds are ignored in this test.
                            if (editorDate.Value.Value.Hour == 0 && editorDate.Value.Value.Minute == 0)
                            {
                                row[field.Id] = ((DateTime)editorDate.Value).ToString("d", CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                row[field.Id] = ((DateTime)editorDate.Value).ToString("g", CultureInfo.CurrentCulture);
                            }
                        }
                    }
                    else if ((field) is Entities.DurationModelField)
                    {
                        var editorDuration = (DurationModelFieldEditor)fieldEditor;
                        if (editorDuration.Value != null)
                        {
                            // The "c" format is culture-invariant, for example 1.02:03:04 for 1
                            // day 2 h 3 min 4 s.
                            row[field.Id] = ((TimeSpan)editorDuration.Value).ToString("c", CultureInfo.CurrentCulture);
                        }
                    }
                    else if ((field) is Entities.NomenclatureModelField)
                    {
                        var editorNomenclature = (NomenclatureModelFieldEditor)fieldEditor;
                        if (editorNomenclature.Value != null)
                        {
                            if (!string.IsNullOrEmpty(editorNomenclature.Value.Title))
                            {
                                // Only the nomenclature title is exported; a null or empty title
                                // leaves the cell empty.
                                row[field.Id] = editorNomenclature.Value.Title;
                            }
                        }
                    }
                    else if ((field) is Entities.SingleInsertModelField)
                    {
                        //do nothing
                    }
                    else if ((field) is Entities.MultipleInsertModelField)
                    {
                        //do nothing
                    }
                }
                fichierCsv.Rows.Add(row);
            }

            //Generation du fichier a partir du FichierCSV
            var contenuCSV = new StringBuilder();

            var i = 0;
            // The header line holds the French labels joined by ';'. A value holding a ';', a quote
            // or a line break is quoted, with inner quotes doubled.
            foreach (var col in fichierCsv.Columns)
            {
                if (i > 0) contenuCSV.Append(";");
                contenuCSV.Append(col.Value.DisplayName);
                i++;
            }
            contenuCSV.AppendLine();

            string val;
            foreach (var row in fichierCsv.Rows)
            {
                i = 0;
                foreach (var col in fichierCsv.Columns)
                {
                    if (i > 0) contenuCSV.Append(";");
                    // Every row writes one slot per column, even when it has no value, so all
                    // lines have the same number of separators.
                    if (row.Values.TryGetValue(col.Key, out val))
                    {
                        contenuCSV.Append(EscapeCsv(val ?? string.Empty));
                    }
                    i++;
                }
                contenuCSV.AppendLine();
            }
            // Copies the raw UTF-16 chars, 2 bytes each, with no BOM: 10 chars give 20 bytes. The
            // reader must decode the result as little-endian UTF-16, not as UTF-8.
            var bytesCSV = new byte[contenuCSV.Length * sizeof(char)];
            Buffer.BlockCopy(contenuCSV.ToString().ToCharArray(), 0, bytesCSV, 0, bytesCSV.Length);

            return bytesCSV;
        }

        private static string EscapeCsv(string value)
        {
            if (value.IndexOfAny(new[] { ';', '"', '\r', '\n' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
