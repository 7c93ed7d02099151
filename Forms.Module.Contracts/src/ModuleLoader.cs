/*
 * Plain mutable record with no behaviour: a module Guid, its raw bytes, name, version and manifest
 * strings, an upload time and three boolean flags.
 */
using System;

namespace Forms.Module.Contracts
{
	public class ModuleLoader
	{
		public Guid module_id { get; set; }

		public bool mou_actif { get; set; }

		public byte[] mou_donnees { get; set; }

		public string mou_version { get; set; }

		public bool mou_publication { get; set; }

		public bool mou_valide { get; set; }

		public string mou_nom { get; set; }

		public string mou_version_contrat { get; set; }

		public string mou_manifest { get; set; }

		public DateTime mou_date_upload { get; set; }
	}
}
