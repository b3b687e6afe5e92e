using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Encore.Validation
{
    /// <summary>
    /// An atribute type used to add the <see cref="PasswordFormatValidator"/>
    /// to the validation of a specific member by decorating the field/member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class PasswordFormatValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordFormatValidatorAttribute"/> class.
        /// </summary>
        public PasswordFormatValidatorAttribute() { }

        /// <summary>
        /// When implemented in a derived class, creates the <see cref="PasswordFormatValidator"/> described by the configuration object.
        /// </summary>
        /// <param name="targetType">The <see cref="System.Type"/> of object that is being validated.</param>
        /// <returns>The created <see cref="PasswordFormatValidator"/>.</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            // The attribute's MessageTemplate goes to a new validator each time. A null template
            // is passed through unchanged.
            return new PasswordFormatValidator(this.MessageTemplate);
        }
    }
}
