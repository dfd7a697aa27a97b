// Stand-in for the maker's framework (namespace TELRAVIK.Data): keys, column values, filters and
// orders that ObjectBroker's callers hand it.
namespace TELRAVIK.Data
{
    /// <summary>One key value: a field of the class (isField true) or a column, and its value.</summary>
    public class Key
    {
        private readonly bool isField;
        private readonly string name;
        private readonly object value;

        public Key(bool isField, string name, object value)
        {
            this.isField = isField;
            this.name = name;
            this.value = value;
        }

        public bool IsField
        {
            get { return isField; }
        }

        public string Name
        {
            get { return name; }
        }

        public object Value
        {
            get { return value; }
        }
    }

    /// <summary>A column whose value the broker passes to a constructor.</summary>
    public class FieldValue
    {
        private readonly string column;

        private FieldValue(string column)
        {
            this.column = column;
        }

        public string Column
        {
            get { return column; }
        }

        public static FieldValue Get(string column)
        {
            return new FieldValue(column);
        }
    }

    /// <summary>A WHERE condition as SQL text; empty means every row.</summary>
    public class FilterSentence
    {
        private readonly string text;

        public FilterSentence(string text)
        {
            this.text = text ?? "";
        }

        public string Text
        {
            get { return text; }
        }

        public static implicit operator FilterSentence(string text)
        {
            return new FilterSentence(text);
        }
    }

    /// <summary>An ORDER BY list as SQL text; empty means no order.</summary>
    public class OrderBySentence
    {
        private readonly string text;

        public OrderBySentence(string text)
        {
            this.text = text ?? "";
        }

        public string Text
        {
            get { return text; }
        }

        public static implicit operator OrderBySentence(string text)
        {
            return new OrderBySentence(text);
        }
    }
}
