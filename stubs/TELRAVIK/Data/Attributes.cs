// Stand-in for the maker's framework (namespace TELRAVIK.Data): the attributes that map a class to
// a table for ObjectBroker.
using System;

namespace TELRAVIK.Data
{
    /// <summary>The table a class is stored in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableName : Attribute
    {
        private readonly string name;

        public TableName(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public string Alias { get; set; }

        public string Explanation { get; set; }
    }

    /// <summary>The column a field is stored in.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TableColumn : Attribute
    {
        private readonly string name;

        public TableColumn(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public string Alias { get; set; }

        public string Explanation { get; set; }

        public bool IsNotNull { get; set; }
    }

    /// <summary>Marks a field as (part of) the row's key.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PrimaryKey : Attribute
    {
    }

    /// <summary>
    /// Names a constructor the broker may build rows with, and the fields its parameters stand for.
    /// The one named "CreateByPK" also names the row's key when no field has [PrimaryKey].
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public class BrokerConstructor : Attribute
    {
        private readonly string name;
        private readonly string[] fieldNames;

        public BrokerConstructor(string name, params string[] fieldNames)
        {
            this.name = name;
            this.fieldNames = fieldNames;
        }

        public string Name
        {
            get { return name; }
        }

        public string[] FieldNames
        {
            get { return fieldNames; }
        }
    }
}
