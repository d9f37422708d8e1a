using System;

namespace Misadex.Navision.PIM.Model.Virtual
{
    /// <summary>
    /// Contains Configuration set to be used.
    /// </summary>
    public class LoadSettings
    {
        /// <summary>
        /// The static field holds the one settings instance shared by the whole process. Assigning
        /// Settings replaces it for every caller and every thread.
        /// </summary>
        private static LoadSettings _settings;
        /// <summary>
        /// If true, this configuration will only be able to read Read values
        /// </summary>
        public readonly bool Webdata;
        /// <summary>
        /// The Language for this configuration
        /// </summary>
        public readonly string LanguageCode;
        /// <summary>
        /// The Market for this configuration
        /// </summary>
        public readonly string MarketCode;
        /// <summary>
        /// If set, values will be limited to this Date
        /// </summary>
        public readonly DateTime? LimitDate;
        /// <summary>
        /// If set, only the primary image for this type will be returned on images
        /// </summary>
        public readonly string PrimaryImageTypeCode;
        /// <summary>
        /// Contains a reference to the current LoadSettings in effect.
        /// </summary>
        /// <exception cref="PimException">If Current LoadSettings is Null</exception>
        public static LoadSettings Settings
        {
            get
            {
                // Reading the settings before any were assigned fails at once instead of returning
                // null.
                if (_settings == null) throw new PimException("No settings defined.");
                return _settings;
            }
            // Assigning null is accepted here, but the next read then throws.
            set { _settings = value; }
        }
        /// <summary>
        /// Initializes a new instance of the Misadex.Navision.PIM.Model.Virtual.LoadSettings class.
        /// </summary>
        /// <param name="marketCode">The Market not null</param>
        /// <param name="languageCode">The Language not null</param>
        /// <param name="webData">If true, Webdata (only read) will come from the Provider</param>
        /// <param name="limitDate">If set, only information until the LimitDate will be returned</param>
        /// <param name="primaryImageTypeCode">If set, only the primary image for the specific image type will be returned on images</param>
        public LoadSettings(string marketCode, string languageCode, bool webData = true, DateTime? limitDate = null, string primaryImageTypeCode = null)
        {
            // The values are not checked, although the documentation calls market and language not
            // null. Because they are readonly, an instance never changes after construction.
            this.MarketCode = marketCode;
            this.LanguageCode = languageCode;
            this.Webdata = webData;
            this.LimitDate = limitDate;
            this.PrimaryImageTypeCode = primaryImageTypeCode;
        }
    }
}
