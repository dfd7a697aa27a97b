// Stand-in for the maker's framework (namespace TELRAVIK.Data): data sources. DbSources.Default is
// the connection string named "Default" in the program's .config, its provider found through
// DbProviderFactories.
using System.Configuration;
using System.Data.Common;

namespace TELRAVIK.Data
{
    public class DbSource
    {
        private readonly DbProviderFactory factory;
        private readonly string connectionString;
        private readonly ObjectBroker objectBroker;

        public DbSource(string providerName, string connectionString)
        {
            this.factory = DbProviderFactories.GetFactory(providerName);
            this.connectionString = connectionString;
            this.objectBroker = new ObjectBroker(this);
        }

        public ObjectBroker ObjectBroker
        {
            get { return objectBroker; }
        }

        /// <summary>A new open connection to the source.</summary>
        public DbConnection Open()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }
    }

    public static class DbSources
    {
        private static DbSource defaultSource;

        /// <summary>The source named "Default" in the program's .config.</summary>
        public static DbSource Default
        {
            get
            {
                if (defaultSource == null)
                {
                    ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Default"];
                    if (settings == null)
                        throw new ConfigurationErrorsException("The program's .config has no connection string named \"Default\".");
                    defaultSource = new DbSource(settings.ProviderName, settings.ConnectionString);
                }
                return defaultSource;
            }
        }
    }
}
