/*
 * Stores one parcel pick-up point in the app's key-value settings and keeps a cached copy.
 * GetFromSettings rebuilds a point from one key per property, Save writes the same keys back, and
 * Instance returns the cached point, loading it on first use. Reload re-reads the settings into
 * the cache, and ConvertTo copies the fields into a plain base-class object.
 */
using System;
using System.Collections.Generic;
using Plugin.Settings;
using MelnoLia.CosmosDb.Alvarix;
using MelnoLia.CosmosDb;

namespace MobilePhotoKiosk.Models
{
    public class ParcelPoint : MelnoLia.CosmosDb.Alvarix.ParcelPoint
    {
        static ParcelPoint instance;


        /// <summary>
        /// Copies field by field into a new base-class instance; any exception is written to the
        /// console and yields null.
        /// </summary>
        public MelnoLia.CosmosDb.Alvarix.ParcelPoint ConvertTo()
        {
            try
            {
                return new MelnoLia.CosmosDb.Alvarix.ParcelPoint
                {
                    AddressLine1 = this.AddressLine1,
                    AddressLine2 = this.AddressLine2,
                    CountryIsoCode = this.CountryIsoCode,
                    Description = this.Description,
                    Name = this.Name,
                    Operator = this.Operator,
                    PaymentAvailable = this.PaymentAvailable,
                    PointID = this.PointID,
                    Location = this.Location

                };
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }

        /// <summary>
        /// Each key is the property name from nameof, the same key Save writes, so renaming a
        /// property orphans its stored value. Missing keys fall back to empty strings, operator 0,
        /// PaymentAvailable true and coordinates 0; any exception is logged and gives null.
        /// </summary>
        public static ParcelPoint GetFromSettings()
        {
             try
            {
                return new ParcelPoint()
                {
                    AddressLine1 = CrossSettings.Current.GetValueOrDefault(nameof(AddressLine1), string.Empty),
                    AddressLine2 = CrossSettings.Current.GetValueOrDefault(nameof(AddressLine2), string.Empty),
                    CountryIsoCode = CrossSettings.Current.GetValueOrDefault(nameof(CountryIsoCode), string.Empty),
                    Description = CrossSettings.Current.GetValueOrDefault(nameof(Description), string.Empty),
                    Name = CrossSettings.Current.GetValueOrDefault(nameof(Name), string.Empty),
                    Operator =(ParcelPointOperator) CrossSettings.Current.GetValueOrDefault(nameof(Operator), 0),
                    PaymentAvailable = CrossSettings.Current.GetValueOrDefault(nameof(PaymentAvailable), true),
                    PointID = CrossSettings.Current.GetValueOrDefault(nameof(PointID), string.Empty),

                    Location = new GpsLocation(0, 0)
                    {
                        Latitude = CrossSettings.Current.GetValueOrDefault(nameof(GpsLocation.Latitude), (decimal)0),
                        Longitude = CrossSettings.Current.GetValueOrDefault(nameof(GpsLocation.Longitude), (decimal)0)
                    }
                    
                };
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }

        public static ParcelPoint Instance
        {
            get
            {
                // If loading returns null, an empty ParcelPoint is cached instead, so Instance
                // never returns null.
                instance = instance ?? GetFromSettings();

                return instance ?? (instance = new ParcelPoint());
            }
        }

        public static void Reload()
        {
            // Replaces the cache even with null; the next Instance read then loads again or falls
            // back to an empty point.
            instance = GetFromSettings();
        }

        /// <summary>
        /// Writes the settings only; the cached Instance reflects the change only after Reload or
        /// when this object is that instance.
        /// </summary>
        public void Save()
        {
            CrossSettings.Current.AddOrUpdateValue(nameof(AddressLine1), this.AddressLine1);
            CrossSettings.Current.AddOrUpdateValue(nameof(AddressLine2), this.AddressLine2);
            CrossSettings.Current.AddOrUpdateValue(nameof(CountryIsoCode) , this.CountryIsoCode);
            CrossSettings.Current.AddOrUpdateValue(nameof(Description) , this.Description);
            CrossSettings.Current.AddOrUpdateValue(nameof(Name) , this.Name);
            CrossSettings.Current.AddOrUpdateValue(nameof(Operator) , (int)this.Operator);
            CrossSettings.Current.AddOrUpdateValue(nameof(PaymentAvailable) , this.PaymentAvailable);
            CrossSettings.Current.AddOrUpdateValue(nameof(PointID) , this.PointID);
            CrossSettings.Current.AddOrUpdateValue(nameof(Location.Latitude) , this.Location.Latitude);
            CrossSettings.Current.AddOrUpdateValue(nameof(Location.Longitude), this.Location.Longitude);
            
        }
    }
}
