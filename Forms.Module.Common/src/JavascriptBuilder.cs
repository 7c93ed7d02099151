/*
 * Collects JavaScript source as a list of indented lines and later writes them out as tab-indented
 * text. Text given to Append builds up in a buffer until AppendLine flushes it as one line,
 * stamped with the indent level current at that moment. AppendTo either renders the lines into a
 * StringBuilder or copies them into another builder, shifted by that builder's current indent so
 * nested fragments keep their relative layout.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Forms.Module.Common
{
    public sealed class JavascriptBuilder
    {
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Intentional used only by one outher class.")]
        private sealed class Line
        {
            private readonly int m_indent;
            private readonly string m_text;

            public Line(int indent, string text)
            {
                m_indent = indent;
                m_text = text;
            }

            public int Indent
            {
                get { return m_indent; }
            }

            public string Text
            {
                get { return m_text; }
            }
        }

        /// <summary>
        /// Holds the partial line built by Append; it is emptied each time a line is flushed.
        /// </summary>
        private readonly StringBuilder m_builder;
        private readonly List<Line> m_lines;
        
        /// <summary>
        /// Indent level given to a line when it is flushed, not when its text was appended. It must
        /// not be below zero when lines are rendered, since StringBuilder.Append with a negative
        /// repeat count throws.
        /// </summary>
        private int m_indent;

        public JavascriptBuilder()
        {
            m_builder = new StringBuilder();
            m_lines = new List<Line>();
            m_indent = 0;
        }

        public void IncreaseIndent()
        {
            m_indent++;
        }

        public void DecreaseIndent()
        {
            m_indent--;
        }

        public void Append(string text)
        {
            m_builder.Append(text);
        }

        /// <summary>
        /// Flushes the buffer plus text as one line, so Append("a") then AppendLine("b") yields the
        /// single line "ab".
        /// </summary>
        public void AppendLine(string text)
        {
            m_builder.Append(text);
            m_lines.Add(new Line(m_indent, m_builder.ToString()));
            m_builder.Length = 0;
        }

        public void AppendLine()
        {
            m_lines.Add(new Line(m_indent, m_builder.ToString()));
            m_builder.Length = 0;
        }

        /// <summary>
        /// Each line is prefixed with one tab per indent level and ends with Environment.NewLine.
        /// Text still sitting in the buffer without an AppendLine is not written.
        /// </summary>
        public void AppendTo(StringBuilder builder)
        {
            foreach (Line line in m_lines)
            {
                builder.Append('\t', line.Indent);
                builder.AppendLine(line.Text);
            }
        }

        /// <summary>
        /// Lines are added at the target's current indent plus their own, so a line at indent 1
        /// copied into a builder at indent 2 lands at indent 3. This builder's unflushed buffer is
        /// not copied.
        /// </summary>
        public void AppendTo(JavascriptBuilder builder)
        {
            foreach (Line line in m_lines)
                builder.m_lines.Add(new Line(builder.m_indent + line.Indent, line.Text));
        }
    }
}
