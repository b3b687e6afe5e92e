/*
 * Lets a method, property, field or parameter be marked for username validation. Each time a
 * validator is requested, a new UsernameValidator is built that carries the attribute's message
 * template.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.Validation
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class UsernameValidatorAttribute : ValidatorAttribute
    {
        #region Constructors

        public UsernameValidatorAttribute()
        {
        }

        #endregion

        protected override Validator DoCreateValidator(Type targetType)
        {
            // targetType is not used, so every marked target gets the same string validator.
            return new UsernameValidator(this.MessageTemplate);
        }
    }
}
