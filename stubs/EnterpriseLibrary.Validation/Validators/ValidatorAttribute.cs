// A stand-in for the Validation Application Block of Microsoft's Enterprise Library, which no
// registry here serves: only the members that Encore.Validation calls.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// The base of the attributes that put a validator on a member.
    /// </summary>
    public abstract class ValidatorAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the message template handed to the validator.
        /// </summary>
        public string MessageTemplate { get; set; }

        /// <summary>
        /// Creates the validator that this attribute describes.
        /// </summary>
        public Validator CreateValidator(Type targetType)
        {
            return this.DoCreateValidator(targetType);
        }

        /// <summary>
        /// Creates the validator that this attribute describes.
        /// </summary>
        protected abstract Validator DoCreateValidator(Type targetType);
    }
}
