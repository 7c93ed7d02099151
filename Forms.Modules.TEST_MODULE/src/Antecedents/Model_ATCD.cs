/*
 * Moves a list of medical history entries between the form model and a JSON exchange format, in
 * both directions. OuvrirATCDDistant groups the ids of the current antecedents items into up to
 * three typed lists and stores the serialized array in actd_import, alongside the given folder.
 * ExportATCD does the reverse: it parses such an array, fetches each group's records from the VSM
 * service by id, and rebuilds the antecedents items from them, reporting failures through
 * erreur_recup_antecedent and the logger. The ExportATCD class is the shape both directions share,
 * and ObtenirTypeAntecedent turns a numeric type id into the code stored on each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Module.Common;
using System.Web.Script.Serialization;
using Forms.Module.Contracts.Services.Logger;
using Forms.Module.Contracts.Services.VSM;
using Forms.Modules.TEST_MODULE.Antecedents.Inclusions;


/// <summary>
/// JSON shape handled by JavaScriptSerializer: the public fields serialize as
/// {"type":...,"list":[...]}, and list starts empty so ids can be added without a null check.
/// </summary>
public class ExportATCD
{
    public string type;
    public List<int> list = new List<int>();
}

namespace Forms.Modules.TEST_MODULE.Antecedents
{
    public class Model_ATCD : ModelBase_ATCD
    {
        public Model_ATCD(EditionContext context) : base(context) { }

        /// <summary>
        /// The folder is always written and actd_import is reset to null first, so with no
        /// antecedents items no earlier JSON survives; the JSON is rebuilt only when at least one
        /// item exists.
        /// </summary>
        protected override void OuvrirATCDDistant(Forms.Module.Contracts.IExecutionContext context, string param_folder, string param_inclusion_cible)
        {
            folder.Value = param_folder;
            actd_import.Value = null;
            if (antecedents != null && antecedents.Items.Count > 0)
            {
                List<ExportATCD> contentListExport = new List<ExportATCD>();
                ExportATCD antecedentExportContent = new ExportATCD
                {
                    type = "antecedent",
                };
                ExportATCD allergieExportContent = new ExportATCD
                {
                    type = "allergie",
                };
                ExportATCD psychologieExportContent = new ExportATCD
                {
                    type = "psychiatrie",
                };
                // Any type other than ALL or PSY, including an empty or unknown one, goes to the
                // antecedent group: items CHIR 12, PSY 9 and an empty type with id 15 give
                // antecedent [12,15] and psychiatrie [9], ids kept in item order.
                foreach (Model_incl_antecedents antecedentExport in antecedents.Items)
                {
                    // Les types sont : MED - CHIR - GYN - FAM - ALL - PSY
                    if (antecedentExport.type_antecedent.Value != "ALL" && antecedentExport.type_antecedent.Value != "PSY")
                    {
                        antecedentExportContent.list.Add(antecedentExport.id.Value.Value);
                    }
                    else if (antecedentExport.type_antecedent.Value == "PSY")
                    {
                        psychologieExportContent.list.Add(antecedentExport.id.Value.Value);
                    }
                    else if (antecedentExport.type_antecedent.Value == "ALL")
                    {
                        allergieExportContent.list.Add(antecedentExport.id.Value.Value);
                    }
                }
                // Empty groups are left out, so only groups that hold ids reach the JSON. Two MED
                // items and one ALL item give
                // [{"type":"antecedent","list":[a,b]},{"type":"allergie","list":[c]}]; PSY items go
                // to {"type":"psychiatrie",...}, the name ExportATCD reads back.
                if (antecedentExportContent.list.Any())
                {
                    contentListExport.Add(antecedentExportContent);
                }
                if (allergieExportContent.list.Any())
                {
                    contentListExport.Add(allergieExportContent);
                }
                if (psychologieExportContent.list.Any())
                {
                    contentListExport.Add(psychologieExportContent);
                }

                // Groups appear in the fixed order antecedent, allergie, psychiatrie; since each
                // item lands in exactly one group, the serialized array holds at least one entry
                // here.
                var js = new JavaScriptSerializer();
                actd_import.Value = js.Serialize(contentListExport);
            }
        }

        /// <summary>
        /// Maps the service's numeric type id to the code stored in type_antecedent: 1 gives MED
        /// and 5 gives ALL, while any id outside 1 to 5 gives an empty string, which
        /// OuvrirATCDDistant then files under the antecedent group.
        /// </summary>
        private string ObtenirTypeAntecedent(int antecedentId)
        {
            var typeAntecedent = string.Empty;
            switch (antecedentId)
            {
                case 1:
                    typeAntecedent = "MED";
                    break;
                case 2:
                    typeAntecedent = "CHIR";
                    break;
                case 3:
                    typeAntecedent = "GYN";
                    break;
                case 4:
                    typeAntecedent = "FAM";
                    break;
                case 5:
                    typeAntecedent = "ALL";
                    break;
            }
            return typeAntecedent;
        }

        /// <summary>
        /// Clearing the items and the error before parsing makes each call replace the list rather
        /// than append to it; items added before an exception stay in the list while the error
        /// message is set.
        /// </summary>
        protected override void ExportATCD(Forms.Module.Contracts.IExecutionContext context, string PARAMETERS)
        {
            antecedents.Items.Clear();
            erreur_recup_antecedent.Value = string.Empty;

            try
            {
                var js = new JavaScriptSerializer();
                // PARAMETERS is expected in the array shape OuvrirATCDDistant writes; an empty
                // array leaves the list cleared with no error.
                var antecedentExportList = js.Deserialize<List<ExportATCD>>(PARAMETERS);
                if (antecedentExportList.Count > 0)
                {
                    // Antecedants
                    var antecedentExport = antecedentExportList.Where(e => e.type == "antecedent").FirstOrDefault();
                    // Only the first entry of type antecedent is read, and later entries of the
                    // same type are ignored; the ids go to the service together with the current
                    // user id.
                    if (antecedentExport != null)
                    {
                        var listeAntecedents = ModuleAPI.VSMService.GetAntecedentByIds(antecedentExport.list, EditionContext.ContextData.UserId);
                        if (listeAntecedents.Count >= 1)
                        {
                            // Sorting by TypeAntecedentId keeps items of one kind together, for
                            // example every type 1 (MED) before type 2 (CHIR).
                            foreach (var antecedent in listeAntecedents.OrderBy(a => a.TypeAntecedentId))
                            {
                                var antecedentExportFormatter = new Model_incl_antecedents(EditionContext);
                                antecedentExportFormatter.id.Value = antecedent.Id;
                                antecedentExportFormatter.date_antecedent.Value = antecedent.DateSaisieForEditing;
                                antecedentExportFormatter.libelle_antecedent.Value = antecedent.Code + " " + antecedent.Libelle;
                                antecedentExportFormatter.type_antecedent.Value = ObtenirTypeAntecedent(antecedent.TypeAntecedentId);
                                antecedentExportFormatter.commentaire_antecedent.Value = antecedent.Commentaire;

                                antecedents.Items.Add(antecedentExportFormatter);
                            }
                        }
                    }

                    // Allergies
                    var allergieExport = antecedentExportList.Where(e => e.type == "allergie").FirstOrDefault();
                    // Allergies are appended after all general antecedents, and psychiatric
                    // entries after them, whatever the order of entries in the JSON.
                    if (allergieExport != null)
                    {
                        var listeAllergies = ModuleAPI.VSMService.GetAllergieByIds(allergieExport.list, EditionContext.ContextData.UserId);
                        if (listeAllergies.Count >= 1)
                        {
                            foreach (var allergie in listeAllergies.OrderBy(a => a.TypeAntecedentId))
                            {
                                var allergieExportFormatter = new Model_incl_antecedents(EditionContext);
                                allergieExportFormatter.id.Value = allergie.Id;
                                // Unlike general antecedents, the date uses the current culture's
                                // short date format, Manifestation fills the comment and the type
                                // is fixed to ALL rather than mapped.
                                allergieExportFormatter.date_antecedent.Value = allergie.DateSaisie.ToShortDateString();
                                allergieExportFormatter.libelle_antecedent.Value = allergie.Code + " " + allergie.Libelle;
                                allergieExportFormatter.commentaire_antecedent.Value = allergie.Manifestation;
                                allergieExportFormatter.type_antecedent.Value = "ALL";
                                antecedents.Items.Add(allergieExportFormatter);
                            }
                        }
                    }


                    // Psychologies
                    var psychologieExport = antecedentExportList.Where(e => e.type == "psychologie" || e.type == "psychiatrie").FirstOrDefault();
                    // Both type names are accepted, so the psychiatrie entries OuvrirATCDDistant
                    // writes load as well as psychologie ones; the first match wins, no user id is
                    // passed and the service's order is kept.
                    if (psychologieExport != null)
                    {
                        var listeTroublePsychiatrie = ModuleAPI.VSMService.RecupererTroublePsyParIds(psychologieExport.list);
                        if (listeTroublePsychiatrie.Count >= 1)
                        {
                            foreach (var troublePsy in listeTroublePsychiatrie)
                            {
                                var psychologieExportFormatter = new Model_incl_antecedents(EditionContext);
                                psychologieExportFormatter.id.Value = troublePsy.Id;
                                // A missing date or DateTime.MinValue leaves the date null instead
                                // of showing the minimum date; otherwise "d" gives the current
                                // culture's short date.
                                psychologieExportFormatter.date_antecedent.Value = troublePsy.DateSaisie.HasValue && troublePsy.DateSaisie.Value != DateTime.MinValue ? troublePsy.DateSaisie.Value.ToString("d") : null;
                                psychologieExportFormatter.libelle_antecedent.Value = troublePsy.CodeCim + " " + troublePsy.Libelle;
                                psychologieExportFormatter.commentaire_antecedent.Value = troublePsy.Commentaire;
                                psychologieExportFormatter.type_antecedent.Value = "PSY";

                                antecedents.Items.Add(psychologieExportFormatter);
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // The error field was emptied at the start, so the first exception caught sets the
                // user message and logs it with the exception.
                if (string.IsNullOrEmpty(erreur_recup_antecedent.Value))
                {
                    erreur_recup_antecedent.Value = "Une erreur est survenue lors de la récupération des antécédents depuis le module Antécédent médicale";
                    ModuleAPI.LoggerService.Error(new LogOptions()
                    {
                        Message = "Une erreur est survenue lors de la récupération des antécédents depuis le module Antécédent médicale",
                        Exception = e
                    });

                }
            }
        }

    }
}
