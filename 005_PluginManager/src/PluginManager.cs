using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using RalriLio.Logs;

namespace PluginManager
{
	public static class pluginManager
    {
		public static IPlugin loadedPlugin;
        //Detect the available plugins by looking in the plugins folder and screening all
        //dll's to check if they are valid plugins
		public static void detectPlugins(out ArrayList plugins, out ArrayList location)
		{
            // Both lists are created before the scan, so callers get empty lists rather than null
            // when nothing is found.
            plugins = new ArrayList();
            location = new ArrayList();

            // Directory.GetFileSystemEntries throws if the Plugins folder is missing; that call
            // sits outside the try, so nothing is caught here.
            string[] filelist = System.IO.Directory.GetFileSystemEntries(Application.StartupPath + @"\Plugins", "*.dll");
            Type pluginType;

			for(int i=0; i<filelist.Length;i++)
			{
				// A bad file is logged and skipped so one broken dll never stops the rest of the
				// scan.
				try
				{
						//Load the assembly
						Assembly asm = System.Reflection.Assembly.LoadFrom(filelist[i]);
						//Get the type
						Type type = asm.GetType("POS2NetPlugin.Plugin");

						// Only the exact type name POS2NetPlugin.Plugin is looked for; other types
						// in the dll are ignored.
						if (type != null && type.IsPublic)
						{
                            //Make sure its not an abstract class
							if (!type.IsAbstract)
							{
								//Make sure that the type is a IPlugin
								pluginType = type.GetInterface("IPlugin", true);
								if (pluginType != null)
								{
                                    // A second instance is created only to read its display name.
                                    ObjectHandle handle = Activator.CreateInstanceFrom(filelist[i], "POS2NetPlugin.Plugin");
									IPlugin plugin = handle.Unwrap() as IPlugin;
										// Both lists get one entry per valid plugin at the same
										// index, so plugins[i] is found at location[i].
										plugins.Add(plugin.pluginName);
										location.Add(filelist[i]);
								}
							}
						}
				}
				catch (Exception exc){
					Log.Add(exc);
				}
			}
		}

	}

}
