/*
 * Data contracts describing a table as nested lists: a Table holds rows and header cells, each
 * TableRow holds cells, each TableCell holds cell rows, and each TableCellRow holds blocks. They
 * expose public fields rather than properties, and each size is a nullable int so it can be left
 * unset.
 */
namespace Forms.Module.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class Table
    {
        [DataMember]
        public List<TableRow> listRows;

        [DataMember]
        public Nullable<int> width;

        [DataMember]
        public Nullable<int> rowHeaderHeight;

        [DataMember]
        public Nullable<int> columnHeaderWidth;

        [DataMember]
        public List<TableCell> listRowHeaderCells;

        [DataMember]
        public List<TableCell> listColumnHeaderCells;

        [DataMember]
        public StickyTableHeader stickyHeader;

        [DataMember]
        public string borderColor;
    }

    [Serializable]
    [DataContract]
    public class TableRow
    {
        [DataMember]
        public List<TableCell> listCells;

        [DataMember]
        public Nullable<int> height;

        [DataMember]
        public String tag;

        /// <summary>
        /// The initializer gives true only to objects built with new; DataContractSerializer runs
        /// no constructors or field initializers when deserializing, so a payload lacking this
        /// member yields false.
        /// </summary>
        [DataMember]
        public bool isVisible = true;
    }

    [Serializable]
    [DataContract]
    public class TableCell
    {
        [DataMember]
        public string backgroundColor;

        [DataMember]
        public Nullable<int> width;

        [DataMember]
        public List<TableCellRow> listRows;

        [DataMember]
        public Alignement blocksAlignement;

        [DataMember]
        public String tag;

        /// <summary>
        /// Same default as TableRow.isVisible: true on construction, false after deserializing a
        /// payload that lacks it.
        /// </summary>
        [DataMember]
        public bool isVisible = true;
    }

    [Serializable]
    [DataContract]
    public class TableCellRow
    {
        [DataMember]
        public List<TableCellBlock> listBlocks;

        [DataMember]
        public Nullable<int> height;

        [DataMember]
        public String tag;

        [DataMember]
        public Alignement alignementTableCellBlock;

        /// <summary>
        /// Same default rule as TableRow.isVisible and TableCell.isVisible.
        /// </summary>
        [DataMember]
        public bool isVisible = true;
    }
}
