using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Encore.Validation
{
    /// <summary>
    /// An attribute type used to add the <see cref="EmailAddressValidator"/>
    /// to the validation of a specific member by decorating the field/member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class EmailAddressValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmailAddressValidatorAttribute"/> class.
        /// </summary>
        public EmailAddressValidatorAttribute() { }

        /// <summary>
        /// When implemented by a derived class, creates the <see cref="EmailAddressValidator"/> described by the attribute object.
        /// </summary>
        /// <param name="targetType">The <see cref="System.Type"/> of object that is being validated.</param>
        /// <returns>The created <see cref="EmailAddressValidator"/>.</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            // The attribute's MessageTemplate is passed on. When it is null the validator logs its
            // per-case keys instead.
            return new EmailAddressValidator(this.MessageTemplate);
        }
    }
}
