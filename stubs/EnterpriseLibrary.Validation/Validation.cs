// A stand-in for the Validation Application Block of Microsoft's Enterprise Library, which no
// registry here serves: only the members that Encore.Validation calls.
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Validates an object through the validator attributes on its public properties.
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Validates each public property of <typeparamref name="T"/> with the validators that its
        /// attributes create, logging under the property's name.
        /// </summary>
        public static ValidationResults Validate<T>(T target)
        {
            ValidationResults validationResults = new ValidationResults();
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (ValidatorAttribute attribute in property.GetCustomAttributes(typeof(ValidatorAttribute), false))
                {
                    Validator validator = attribute.CreateValidator(property.PropertyType);
                    validator.DoValidate(property.GetValue(target), target, property.Name, validationResults);
                }
            }

            return validationResults;
        }
    }
}
