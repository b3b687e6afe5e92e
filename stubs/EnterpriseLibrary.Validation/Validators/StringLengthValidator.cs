// A stand-in for the Validation Application Block of Microsoft's Enterprise Library, which no
// registry here serves: only the members that Encore.Validation calls.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Fails a null string and one whose length is outside its bounds.
    /// </summary>
    public class StringLengthValidator : Validator<string>
    {
        private RangeValidator<int> lengthRange;

        /// <summary>
        /// Initializes a new instance of the <see cref="StringLengthValidator"/> class.
        /// </summary>
        public StringLengthValidator(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
            : base(null, null)
        {
            this.lengthRange = new RangeValidator<int>(lowerBound, lowerBoundType, upperBound, upperBoundType);
        }

        /// <summary>
        /// Logs one result when the string is null or its length is outside the bounds.
        /// </summary>
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null || !this.lengthRange.IsInRange(objectToValidate.Length))
            {
                this.LogValidationResult(validationResults, this.MessageOrDefault, currentTarget, key);
            }
        }

        /// <summary>
        /// Gets the default message template.
        /// </summary>
        protected override string DefaultMessageTemplate
        {
            get { return "The length of the value is outside the allowed range."; }
        }
    }
}
