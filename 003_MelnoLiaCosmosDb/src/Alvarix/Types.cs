using System;
using Newtonsoft.Json;

namespace MelnoLia.CosmosDb.Alvarix
{
#if false
    public enum StorageType
    {
        Unknown = 0,
        Local = 1,
        Azure = 2
    }
#endif

    public class AlvarixBrandInfo
    {
        public AlvarixBrand Brand { get; set; }
        public string ProgramName { get; set; }
        public string EmailAddress { get; set; }

        public static readonly AlvarixBrandInfo Alvarix = new AlvarixBrandInfo
        {
            ProgramName = "Mobile Photo Kiosk",
            EmailAddress = "no-reply@brand-a.example",
            Brand = AlvarixBrand.ALVARIX
        };

        public static readonly AlvarixBrandInfo Lanralin = new AlvarixBrandInfo
        {
            ProgramName = "Lanralin",
            EmailAddress = "no-reply@brand-b.example",
            Brand = AlvarixBrand.Lanralin
        };

        private AlvarixBrandInfo()
        {
        }

        public static AlvarixBrandInfo FromApkId(string apkId)
        {
            switch (apkId)
            {
                case "ALVARIX": return Alvarix;
                case "FJ-Kuv": return Lanralin;
                default: throw new Exception($"Unsupported ApkId={apkId}");
            }
        }

        public static AlvarixBrandInfo Get(AlvarixBrand brand)
        {
            switch (brand)
            {
                case AlvarixBrand.ALVARIX: return Alvarix;
                case AlvarixBrand.Lanralin: return Lanralin;
                default: throw new Exception($"Unsupported Brand={brand}");
            }
        }
    }
}
