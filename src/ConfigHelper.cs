/*
 * Finds, loads, validates and saves the mrRPM.xml configuration that sits next to the running
 * assembly. Both loading and saving go through ConfigPath, so both throw FileNotFoundException
 * when the file is missing.
 */
using dorladex.Utils;
using System;
using System.IO;
using System.Reflection;

namespace dorladex.mrRPM
{
    public static class ConfigHelper
    {
        static readonly string ConfigFile = "mrRPM.xml";

        /// <summary>
        /// The path is resolved again on each read, and the file must already exist. Because of
        /// this, SaveConfig can only overwrite an existing file and cannot create one.
        /// </summary>
        public static string ConfigPath
        {
            get
            {
                var codeBaseFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var configPath = Path.Combine(codeBaseFolder, ConfigFile);

                TraceUtils.WriteLine("configPath = " + configPath, true);

                if (File.Exists(configPath))
                {
                    return configPath;
                }

                throw new System.IO.FileNotFoundException($"No se encontró el archivo de configuración '{configPath}'.");
            }
        }

        public static void SaveConfig(RpmConfiguration config)
        {
            var content = Utils.Utils.Serialize(config);

            File.WriteAllText(ConfigPath, content);
        }

        /// <summary>
        /// Validation runs after deserialization. The local function reads the captured config, so
        /// a bad or missing id, clerk, URL, printer or database path throws an exception and no
        /// config is returned.
        /// </summary>
        public static RpmConfiguration LoadConfig()
        {
            var content = FileUtils.LoadFile(ConfigPath);
            var config = Utils.Utils.Deserialize<RpmConfiguration>(content);

            EnsureIsValid();

            return config;

            void EnsureIsValid()
            {
                if (config.ClientId < 1) { throw new ArgumentOutOfRangeException("ClientId"); }
                if (string.IsNullOrEmpty(config.ClerkId)) { throw new ArgumentNullException("ClerkId"); }
                if (config.PosId < 1) { throw new ArgumentOutOfRangeException("PosId"); }
                if (config.StoreId < 1) { throw new ArgumentOutOfRangeException("StoreId"); }
                if (string.IsNullOrEmpty(config.Url)) { throw new ArgumentNullException("Url"); }
                if (string.IsNullOrEmpty(config.PrinterName)) { throw new ArgumentNullException("PrinterName"); }
                if (string.IsNullOrEmpty(config.DatabasePath)) { throw new ArgumentNullException("DatabasePath"); }
            }
        }
    }
}
