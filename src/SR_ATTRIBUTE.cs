/*
 * Provides category and description attributes whose stored texts are resource keys. Those keys
 * are translated through SR when the component model reads them.
 */
namespace Infragistics.WebUI.UltraWebGrid.ExcelExport
{
    using System.ComponentModel;
    using System;
    using System.Resources;

    /// <summary>
    ///     Summary description for LocalizedCategoryAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

        /// <summary>
        /// CategoryAttribute calls this to turn the stored category key into display text.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return SR.GetString(value);
        }
    }


    /// <summary>
    ///     Summary description for LocalizedDescriptionAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Records that DescriptionValue already holds the translated text, so the lookup runs once
        /// per attribute instance.
        /// </summary>
        bool loaded = false;

        public LocalizedDescriptionAttribute(string description) : base(description)
        {
        }

        public override string Description
        {
            get
            {
                if (!loaded)
                {
                    loaded = true;

                    // Replaces the stored key with its localized value; later reads return that
                    // value instead of looking it up again as if it were a key.
                    DescriptionValue = SR.GetString(base.Description);
                }

                return base.Description;
            }
        }
    }
}
