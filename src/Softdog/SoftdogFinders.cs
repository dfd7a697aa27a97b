/*
 * Finds dongle support at run time by scanning the application's base directory for assemblies
 * named TELRAVIK.Hardware.Softdog.*.dll and loading each in turn. The first type found that
 * implements ISoftdogFinder is created with its parameterless constructor and returns the dongles
 * for the given read password. The result is null when no such type exists. It is also null when
 * scanning or the finder throws, after a message box names the assembly.
 */
namespace TELRAVIK.Hardware.Softdog
{
    using System;
    using System.IO;
    using System.Reflection ;
    using System.Windows.Forms;

    public class SoftdogFinders
    {
        /// <summary>
        /// Any load failure yields null, so files that cannot be loaded are skipped silently.
        /// </summary>
        private static Assembly GetAssembly(string file)
        {
            Assembly assembly ;
            try
            {
                assembly = Assembly.LoadFrom(file) ;
            }
            catch{ assembly = null ;}
			return assembly;
        }

        public static ISoftdog[] FindSoftdogs(string readPassword)
        {
            // 查找当前目录下的所有加密锁接口程序集
            string baseDir = DirFileIO.GetValidPath( System.AppDomain.CurrentDomain.BaseDirectory ) ;
            string[] files = Directory.GetFiles(baseDir, "TELRAVIK.Hardware.Softdog.*.dll");
            for(int i = 0 ; i < files.GetLength(0) ; i++)
            {
                Assembly softDogAssembly = GetAssembly(files[i]);
                if(softDogAssembly != null)
                {
                    try
                    {
                        Type[] types = softDogAssembly.GetTypes();
                        foreach(Type type in types)
                        {
                            Type[] infaces = type.GetInterfaces() ;
                            foreach(Type inface in infaces)
                            {
                                if(inface.Equals(typeof(ISoftdogFinder)))
                                {
                                    //就是类型
                                    ISoftdogFinder softdogFinder = Activator.CreateInstance(type) as ISoftdogFinder ;
                                    // Returns on the first match, so later types and files are
                                    // never examined, even if this finder returns no dongles.
                                    return softdogFinder.FindSoftdogs(readPassword) ;
                                }
                            }
                        }

                    }
                    catch(Exception excp)
                    {
                        MessageBox.Show("加载加密锁接口程序集'" + softDogAssembly.FullName + "'出错！原因：" + excp.Message);
                        return null ;
                    }
                }
            }
            return null;
        }
    }
}
