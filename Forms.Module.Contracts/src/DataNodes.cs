/*
 * Models a JSON document as a tree of DataNode objects and converts it to and from text. FromJSON
 * loads the input into a character queue and descends recursively: ReadDataNode peeks one
 * character to choose a reader, and each reader dequeues exactly what it consumes, so the queue
 * position is the only parse state shared between them. ToJSON walks the tree the other way, each
 * node appending compact text to one shared StringBuilder. DataNodeExtensions sits on top of
 * ObjectNode, reading typed values by key and writing typed values as nodes, with dates, durations
 * and GUIDs passed through Convention. The DataContract and KnownType attributes let the same tree
 * also go through a data contract serializer.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts
{
    /// <summary>
    /// Getters return null both when the key is absent and when its node is of another kind, so a
    /// caller cannot tell those cases apart; setters turn a null argument into the shared NullNode
    /// so the key is still written.
    /// </summary>
    public static class DataNodeExtensions
    {
        #region Getters

        /// <summary>
        /// Only a StringNode is handed to Convention.GetGuid; a number, object or null node under
        /// the same key yields null without reaching it.
        /// </summary>
        public static Guid? GetGuid(this ObjectNode node, string name)
        {
            var value = node[name];
            if (value is StringNode)
            {
                return Convention.GetGuid((value as StringNode).Value);
            }
            return null;
        }

        public static bool? GetBool(this ObjectNode node, string name)
        {
            var value = node[name];
            // A NullNode, a missing key and a string such as "true" all fall through to null; only
            // the two literal nodes count.
            if (value is TrueNode) return true;
            if (value is FalseNode) return false;
            return null;
        }

        public static string GetString(this ObjectNode node, string name)
        {
            // The indexer runs twice, each time a linear scan of the pairs; with duplicate keys
            // both scans find the same first pair.
            if (node[name] is StringNode)
                return ((StringNode)node[name]).Value;
            return null;
        }

        public static DateTime? GetDate(this ObjectNode node, string name)
        {
            var value = node[name];
            // The date travels as a number, and how that number maps to a DateTime is left
            // entirely to Convention.ToDateTime.
            if (value is NumberNode)
            {
                return Convention.ToDateTime((value as NumberNode).Value);
            }
            return null;
        }

        public static TimeSpan? GetDuration(this ObjectNode node, string name)
        {
            var value = node[name];
            if (value is NumberNode)
            {
                // The decimal is cast to Int32 before Convention.ToTimeSpan, so any fractional
                // part is dropped, e.g. 90.7 becomes 90.
                return Convention.ToTimeSpan((Int32)(value as NumberNode).Value);
            }
            return null;
        }

        public static decimal? GetNumber(this ObjectNode node, string name)
        {
            if (node[name] is NumberNode)
                return ((NumberNode)node[name]).Value;
            return null;
        }

        public static ObjectNode GetObject(this ObjectNode node, string name)
        {
            // The as cast returns null for a missing key or a node of another kind instead of
            // throwing.
            return node[name] as ObjectNode;
        }

        public static ArrayNode GetArray(this ObjectNode node, string name)
        {
            return node[name] as ArrayNode;
        }

        #endregion Getters

        #region Setters

        public static void Add(this ObjectNode node, string name, string value)
        {
            // A null string becomes NullNode rather than reaching the StringNode constructor,
            // which rejects null, or ObjectNode.Add, which would drop the pair.
            node.Add(name, (value != null) ? new StringNode(value) : (DataNode)NullNode.Instance);
        }

        public static void Add(this ObjectNode node, string name, Int32 value)
        {
            node.Add(name, new NumberNode(value));
        }

        public static void Add(this ObjectNode node, string name, Decimal value)
        {
            node.Add(name, new NumberNode(value));
        }

        public static void Add(this ObjectNode node, string name, Int32? value)
        {
            node.Add(name, (value != null) ? new NumberNode(value.Value) : (DataNode)NullNode.Instance);
        }

        public static void Add(this ObjectNode node, string name, Decimal? value)
        {
            node.Add(name, (value != null) ? new NumberNode(value.Value) : (DataNode)NullNode.Instance);
        }

        public static void Add(this ObjectNode node, string name, bool value)
        {
            // Booleans map onto the shared TrueNode and FalseNode instances rather than new nodes.
            node.Add(name, value ? (DataNode)TrueNode.Instance : FalseNode.Instance);
        }

        public static void Add(this ObjectNode node, string name, bool? value)
        {
            node.Add(name, (value != null) ? (value.Value ? (DataNode)TrueNode.Instance : FalseNode.Instance) : (DataNode)NullNode.Instance);
        }

        public static void Add(this ObjectNode node, string name, DateTime value)
        {
            // Dates are stored as the number produced by Convention.FromDateTime, which GetDate
            // reads back through Convention.ToDateTime.
            node.Add(name, new NumberNode(Convention.FromDateTime(value)));
        }

        public static void Add(this ObjectNode node, string name, DateTime? value)
        {
            node.Add(name, (value != null) ? new NumberNode(Convention.FromDateTime(value.Value)) : (DataNode)NullNode.Instance);
        }

        public static void Add(this ObjectNode node, string name, TimeSpan value)
        {
            // Durations are stored as the number from Convention.FromTimeSpan; GetDuration reads
            // them back through an Int32 cast.
            node.Add(name, new NumberNode(Convention.FromTimeSpan(value)));
        }

        public static void Add(this ObjectNode node, string name, TimeSpan? value)
        {
            node.Add(name, (value != null) ? new NumberNode(Convention.FromTimeSpan(value.Value)) : (DataNode)NullNode.Instance);
        }

        public static void Add(this ObjectNode node, string name, Guid value)
        {
            // GUIDs are stored as text from Convention.FormatGuid and read back by GetGuid through
            // Convention.GetGuid.
            node.Add(name, new StringNode(Convention.FormatGuid(value)));
        }

        public static void Add(this ObjectNode node, string name, Guid? value)
        {
            node.Add(name, (value != null) ? new StringNode(Convention.FormatGuid(value.Value)) : (DataNode)NullNode.Instance);
        }

        public static void Add(this ObjectNode node, string name, DataNode dataNode)
        {
            node.Add(name, dataNode);
        }

        public static void Add(this ObjectNode node, string name, String[] values)
        {
            // A null array still writes an empty ArrayNode, so the key appears as []; a null
            // element makes the StringNode constructor throw.
            var arr = new ArrayNode();
            if (values != null)
                foreach (var value in values)
                {
                    arr.Add(new StringNode(value));
                }
            node.Add(name, arr);
        }

        #endregion Setters
    }

    /// <summary>
    /// KnownType lists every concrete node so a data contract serializer can rebuild Pair.Value and
    /// ArrayNode.Values, which are declared only as DataNode.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(StringNode))]
    [KnownType(typeof(ArrayNode))]
    [KnownType(typeof(NumberNode))]
    [KnownType(typeof(TrueNode))]
    [KnownType(typeof(FalseNode))]
    [KnownType(typeof(NullNode))]
    [KnownType(typeof(ObjectNode))]
    public abstract class DataNode
    {
        #region Serialization

        /// <summary>
        /// Each subclass appends its own text to the caller's builder, so nested nodes write in
        /// place without building intermediate strings.
        /// </summary>
        internal abstract void ToJSON(StringBuilder builder);

        public string ToJSON()
        {
            var builder = new StringBuilder();
            this.ToJSON(builder);
            return builder.ToString();
        }

        #endregion Serialization

        #region Deserialization

        /// <summary>
        /// Any exception while parsing, including a malformed token, Peek or Dequeue on an
        /// exhausted queue, or a null input string, is caught and turned into a null result.
        /// </summary>
        public static DataNode FromJSON(string s)
        {
            try
            {
                Queue<Char> chars = new Queue<Char>(s);
                return ReadDataNode(chars);
            }
            catch (Exception)
            {
                return null;
            }
        }

        static void TrimWhitespaces(Queue<Char> chars)
        {
            // Stops at the first non-whitespace character and leaves it queued for the caller to
            // peek.
            while (Char.IsWhiteSpace(chars.Peek()))
            {
                chars.Dequeue();
            }
        }

        /// <summary>
        /// The character is consumed before comparing, so on a mismatch it is already gone; the
        /// exception ends the whole parse anyway.
        /// </summary>
        static void DequeueOrThrow(Queue<char> chars, char c)
        {
            if (chars.Dequeue() != c) throw new Exception(String.Format("'{0}' expected", c));
        }

        /// <summary>
        /// Matches a literal word one character at a time, e.g. "null" consumes n, u, l, l and
        /// throws at the first differing character.
        /// </summary>
        static void DequeueOrThrow(Queue<char> chars, string s)
        {
            foreach (var c in s)
            {
                if (chars.Dequeue() != c) throw new Exception(String.Format("'{0}' expected", c));
            }
        }

        /// <summary>
        /// Returns the digit character itself, not its value; ReadString collects four of them and
        /// converts them together.
        /// </summary>
        static Char ReadHexadecimalDigit(Queue<Char> chars)
        {
            Char c = chars.Dequeue();
            switch (c)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'a':
                case 'b':
                case 'c':
                case 'd':
                case 'e':
                case 'f':
                    return c;

                default:
                    throw new Exception("hexadecimal digit expected");
            }
        }

        /// <summary>
        /// The first non-space character alone picks the node type: a quote, a digit or minus, a
        /// brace, a bracket, or the first letter of true, false or null; anything else throws.
        /// </summary>
        static DataNode ReadDataNode(Queue<Char> chars)
        {
            TrimWhitespaces(chars);

            switch (chars.Peek())
            {
                case '"':
                    return ReadStringNode(chars);

                case '-':
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    return ReadNumberNode(chars);

                case '{':
                    return ReadObjectNode(chars);

                case '[':
                    return ReadArrayNode(chars);

                case 't':
                    return ReadTrueNode(chars);

                case 'f':
                    return ReadFalseNode(chars);

                case 'n':
                    return ReadNullNode(chars);
            }

            throw new Exception();
        }

        static StringNode ReadStringNode(Queue<Char> chars)
        {
            return new StringNode(ReadString(chars));
        }

        /// <summary>
        /// The opening quote is checked, then characters are copied until an unescaped quote, which
        /// is consumed but not copied; running out of input first throws.
        /// </summary>
        static String ReadString(Queue<Char> chars)
        {
            StringBuilder builder = new StringBuilder();

            DequeueOrThrow(chars, '\"');
            for (; ; )
            {
                char c = chars.Dequeue();

                if (c == '\"')
                {
                    break;
                }
                else if (c == '\\')
                {
                    // The character after a backslash selects the escape, and the backslash itself
                    // is never copied.
                    c = chars.Dequeue();
                    switch (c)
                    {
                        case '\"':
                        case '/':
                        case '\\':
                            builder.Append(c);
                            break;

                        case 'b':
                            builder.Append('\b');
                            break;

                        case 'f':
                            builder.Append('\f');
                            break;

                        case 'n':
                            builder.Append('\n');
                            break;

                        case 'r':
                            builder.Append('\r');
                            break;

                        case 't':
                            builder.Append('\t');
                            break;

                        case 'u':
                            StringBuilder hex = new StringBuilder();
                            hex.Append(ReadHexadecimalDigit(chars));
                            hex.Append(ReadHexadecimalDigit(chars));
                            hex.Append(ReadHexadecimalDigit(chars));
                            hex.Append(ReadHexadecimalDigit(chars));
                            builder.Append((char)Convert.ToUInt16(hex.ToString(), 16));
                            break;
                    }
                }
                else
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Collects every character that can appear in a number and hands the whole run to
        /// decimal.Parse; the first other character ends the run and stays queued for the caller.
        /// </summary>
        static NumberNode ReadNumberNode(Queue<Char> chars)
        {
            StringBuilder builder = new StringBuilder();

            for (; ; )
            {
                Char c = chars.Peek();
                switch (c)
                {
                    case '+':
                    case '-':
                    case '.':
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case 'E':
                    case 'e':
                        builder.Append(c);
                        chars.Dequeue();
                        break;

                    default:
                        // Invariant culture keeps '.' as the decimal point whatever the thread
                        // culture, and AllowExponent accepts forms such as 1.5e2, which parses to
                        // 150; a run such as 1..2 makes Parse throw.
                        return new NumberNode(decimal.Parse(builder.ToString(), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// The first pair is read before the loop so that every later pair must be introduced by a
        /// comma; an empty object skips straight to the closing brace.
        /// </summary>
        static ObjectNode ReadObjectNode(Queue<Char> chars)
        {
            var node = new ObjectNode();

            DequeueOrThrow(chars, '{');
            TrimWhitespaces(chars);

            if (chars.Peek() != '}')
            {
                // Keys must be quoted strings, since ReadString throws unless the next character
                // is a quote.
                string name = ReadString(chars);
                TrimWhitespaces(chars);
                DequeueOrThrow(chars, ':');
                TrimWhitespaces(chars);
                DataNode value = ReadDataNode(chars);
                TrimWhitespaces(chars);
                // Pairs keep input order; a repeated key adds a second pair instead of replacing
                // the first, and an empty key is dropped by ObjectNode.Add.
                node.Add(name, value);

                for (; ; )
                {
                    char c = chars.Peek();
                    if (c == '}')
                    {
                        break;
                    }
                    else if (c == ',')
                    {
                        chars.Dequeue();
                        TrimWhitespaces(chars);
                        name = ReadString(chars);
                        TrimWhitespaces(chars);
                        DequeueOrThrow(chars, ':');
                        TrimWhitespaces(chars);
                        value = ReadDataNode(chars);
                        TrimWhitespaces(chars);
                        node.Add(name, value);
                    }
                    else
                    {
                        throw new Exception("',' or '}' expected");
                    }
                }
            }

            // The loop only exits when the next character is '}', and the empty case also arrives
            // here with '}' next, so this removes the closing brace.
            chars.Dequeue();
            return node;
        }

        static ArrayNode ReadArrayNode(Queue<Char> chars)
        {
            var node = new ArrayNode();

            DequeueOrThrow(chars, '[');
            TrimWhitespaces(chars);

            if (chars.Peek() != ']')
            {
                // Left factorisation for performance
                TrimWhitespaces(chars);
                node.Add(ReadDataNode(chars));
                TrimWhitespaces(chars);

                for (; ; )
                {
                    char c = chars.Peek();
                    if (c == ']')
                    {
                        break;
                    }
                    else if (c == ',')
                    {
                        chars.Dequeue();
                        TrimWhitespaces(chars);
                        node.Add(ReadDataNode(chars));
                        TrimWhitespaces(chars);
                    }
                    else
                    {
                        throw new Exception("',' or ']' expected");
                    }
                }
            }

            // As in ReadObjectNode, both paths arrive here with ']' next, so this removes the
            // closing bracket.
            chars.Dequeue();
            return node;
        }

        static TrueNode ReadTrueNode(Queue<Char> chars)
        {
            // ReadDataNode only peeked the 't', so the whole word is matched here.
            DequeueOrThrow(chars, "true");
            return TrueNode.Instance;
        }

        static FalseNode ReadFalseNode(Queue<Char> chars)
        {
            DequeueOrThrow(chars, "false");
            return FalseNode.Instance;
        }

        static NullNode ReadNullNode(Queue<Char> chars)
        {
            DequeueOrThrow(chars, "null");
            return NullNode.Instance;
        }


        #endregion Deserialization
    }

    /// <summary>
    /// Members are kept as an ordered list of pairs rather than a dictionary, so output keeps
    /// insertion order and every lookup scans linearly.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class ObjectNode : DataNode, IEnumerable<IPair>
    {
        /// <summary>
        /// The parameterless constructor and settable properties let a serializer create a Pair
        /// first and fill it afterwards.
        /// </summary>
        [Serializable]
        [DataContract]
        public sealed class Pair : IPair
        {
            public Pair()
            {
            }
            public Pair(string name, DataNode value)
            {
                Name = name;
                Value = value;
            }

            [DataMember]
            public string Name { get; set; }

            [DataMember]
            public DataNode Value { get; set; }
        }

        [DataMember]
        public List<Pair> Pairs { get; set; }

        public ObjectNode()
        {
            Pairs = new List<Pair>();
        }
        /// <summary>
        /// Returns the value of the first pair whose name is equal by ordinal string comparison, or
        /// null when none matches.
        /// </summary>
        [IgnoreDataMember]
        public DataNode this[string name]
        {
            get
            {
                foreach (var pair in this.Pairs)
                {
                    if (pair.Name == name) return pair.Value;
                }
                return null;
            }
        }

        public void Add(string name, DataNode value)
        {
            // Pairs with a null or empty name or a null value are skipped without error, so a key
            // added with null reads back the same as a missing key.
            if (!String.IsNullOrEmpty(name) && value != null)
            {
                this.Pairs.Add(new Pair(name, value));
            }
        }

        public void Remove(string name)
        {
            // Only the first matching pair is removed; the break is needed because changing the
            // list inside foreach would make the enumerator throw on its next step.
            foreach (var pair in this.Pairs)
            {
                if (pair.Name == name)
                {
                    this.Pairs.Remove(pair);
                    break;
                }
            }
        }

        /// <summary>
        /// A lazy iterator: Pairs is read when the sequence is enumerated, not when the property is
        /// read.
        /// </summary>
        [IgnoreDataMember]
        public IEnumerable<DataNode> Values
        {
            get
            {
                foreach (var pair in this.Pairs)
                {
                    yield return pair.Value;
                }
            }
        }

        internal override void ToJSON(StringBuilder builder)
        {
            builder.Append('{');
            // A comma goes before every pair except the first, so the output has no trailing comma
            // and no whitespace, e.g. {"a":1,"b":true}.
            for (int i = 0; i < this.Pairs.Count; i++)
            {
                if (i != 0)
                    builder.Append(',');

                var pair = this.Pairs[i];
                // Names share the escaping used for string values.
                StringNode.ToJSON(builder, pair.Name);
                builder.Append(':');
                pair.Value.ToJSON(builder);
            }
            builder.Append('}');
        }

        public IEnumerator<IPair> GetEnumerator()
        {
            // The List<Pair> enumerator is returned as IEnumerator<IPair> through the covariance
            // of IEnumerator<T>, since Pair implements IPair.
            return this.Pairs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Pairs.GetEnumerator();
        }
    }

    /// <summary>
    /// Holds an ordered list of child nodes; Count and the indexer read straight from that list.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class ArrayNode : DataNode, IEnumerable<DataNode>
    {
        public ArrayNode()
        {
            Values = new List<DataNode>();
        }

        [DataMember]
        public List<DataNode> Values { get; set; }

        public void Add(DataNode node)
        {
            // Null children are skipped, so Count counts only real nodes.
            if (node != null) this.Values.Add(node);
        }

        [IgnoreDataMember]
        public Int32 Count
        {
            get { return this.Values.Count; }
        }

        [IgnoreDataMember]
        public DataNode this[Int32 index]
        {
            // An out-of-range index throws from List rather than returning null, unlike the name
            // lookup on ObjectNode.
            get { return this.Values[index]; }
        }

        internal override void ToJSON(StringBuilder builder)
        {
            builder.Append('[');
            // Same comma rule as ObjectNode: separators only between elements, e.g. [1,"x",null].
            for (int i = 0; i < this.Values.Count; i++)
            {
                if (i != 0)
                    builder.Append(',');
                this.Values[i].ToJSON(builder);
            }
            builder.Append(']');
        }

        public IEnumerator<DataNode> GetEnumerator()
        {
            return this.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Values.GetEnumerator();
        }
    }

    [Serializable]
    [DataContract]
    public sealed class StringNode : DataNode
    {

        public StringNode()
        { }
        public StringNode(string value)
        {
            // Null is rejected here; callers that may hold null use NullNode instead, as the Add
            // extensions do.
            if (value == null) throw new ArgumentException("value");
            this.Value = value;
        }

        [DataMember]
        public String Value { get; set; }

        internal override void ToJSON(StringBuilder builder)
        {
            ToJSON(builder, this.Value);
        }

        /// <summary>
        /// Shared by string values and ObjectNode pair names. Quote, slash and backslash get a
        /// backslash prefix, and backspace, form feed, newline, carriage return and tab become
        /// their short escapes; every other character is copied unchanged, e.g. a"b is written as
        /// "a\"b".
        /// </summary>
        internal static void ToJSON(StringBuilder builder, String s)
        {
            builder.Append('"');

            foreach (var c in s)
            {
                switch (c)
                {
                    case '"':
                    case '/':
                    case '\\':
                        builder.Append('\\');
                        builder.Append(c);
                        break;

                    case '\b':
                        builder.Append('\\');
                        builder.Append('b');
                        break;

                    case '\f':
                        builder.Append('\\');
                        builder.Append('f');
                        break;

                    case '\n':
                        builder.Append('\\');
                        builder.Append('n');
                        break;

                    case '\r':
                        builder.Append('\\');
                        builder.Append('r');
                        break;

                    case '\t':
                        builder.Append('\\');
                        builder.Append('t');
                        break;

                    default:
                        builder.Append(c);
                        break;
                }
            }

            builder.Append('"');
        }
    }

    /// <summary>
    /// Every JSON number is held as a decimal, so integers, dates and durations all share this one
    /// node type.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class NumberNode : DataNode
    {
        public NumberNode() { }
        public NumberNode(Decimal value)
        {
            this.Value = value;
        }

        [DataMember]
        public Decimal Value { get; set; }

        internal override void ToJSON(StringBuilder builder)
        {
            // Invariant culture keeps '.' as the separator; decimal keeps its scale, so 1.50m is
            // written as 1.50, and no exponent form is produced.
            builder.Append(this.Value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
