/*
 * Finds an IGSMModem implementation by scanning a folder for assemblies that match a driver name
 * pattern. It loads each one and creates an instance of the first concrete type that implements
 * the interface. When nothing is found, it returns null.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace TELRAVIK.Hardware.GSMModem
{
	public class GSMModemLinker 
	{
        /// <summary>
        /// 得到应用程序默认目录下的实现器的实例
        /// </summary>
		public static IGSMModem GetGSMModem()
		{
			// Searches the app domain's base directory.
			return GetGSMModem(AppDomain.CurrentDomain.BaseDirectory);
		}
		/// <summary>
		/// Returns null instead of throwing, so a file that cannot be loaded is skipped and the
		/// scan goes on to the next one.
		/// </summary>
		private static Assembly GetAssembly(string file)
		{
			Assembly assembly;
			try
			{
				assembly = Assembly.LoadFrom(file);
			}			
			catch
			{
				assembly = null;
			}
			return assembly;
		}
		public static IGSMModem GetGSMModem(string dllPath)
		{
            // Only files matching the driver name pattern are tried. The first creatable type that
            // implements IGSMModem wins, and Directory.GetFiles does not guarantee file order.
            string[] files = Directory.GetFiles(DirFileIO.GetValidPath(dllPath), "TELRAVIK.Hardware.GSMModem.*.dll");
			for (int i = 0; i < files.GetLength(0); i++)
			{
				Assembly assembly = GetAssembly(files[i]);
				if (assembly != null)
				{
					try
					{
						Type[] types = assembly.GetTypes();
						foreach(Type t in types)
						{
							Type[] interfaceTypes = t.GetInterfaces();
							foreach(Type interfaceType in interfaceTypes)
							{
								// IsAbstract rules out abstract classes and interfaces, both of
								// which can list IGSMModem among their interfaces.
								if(interfaceType.Equals(typeof (IGSMModem)) && !t.IsAbstract)
								{
									// The type needs a parameterless constructor; if creating the
									// instance throws, the catch below handles it.
									return Activator.CreateInstance(t) as IGSMModem;
								}
							}
						}
					}
					catch (Exception e)
					{
                        // Any error in this assembly, such as in GetTypes or in the constructor,
                        // stops the whole scan; later files are not tried.
                        System.Windows.Forms.MessageBox.Show("加载短信猫接口程序集'" + assembly.FullName + "'出错！原因：" + e.Message);
						return null;
					}
				}
			}
			return null;
		}
	}
}
