// A stand-in for the Validation Application Block of Microsoft's Enterprise Library, which no
// registry here serves: only the members that Encore.Validation calls.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Fails a null value.
    /// </summary>
    public class NotNullValidator : Validator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotNullValidator"/> class.
        /// </summary>
        public NotNullValidator()
            : base(null, null)
        {
        }

        /// <summary>
        /// Logs one result when the value is null.
        /// </summary>
        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null)
            {
                this.LogValidationResult(validationResults, this.MessageOrDefault, currentTarget, key);
            }
        }

        /// <summary>
        /// Gets the default message template.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return "The value cannot be null."; }
        }
    }
}
