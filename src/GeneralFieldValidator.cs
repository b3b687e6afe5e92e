using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Encore.Validation
{
	/// <summary>
	/// Validates that the length of a string lies between a minimum and a maximum, both inclusive.
	/// A null value counts as an empty string.
	/// </summary>
	public class GeneralFieldValidator : Validator<string>
	{
		/// <summary>
		/// The range checker
		/// </summary>
		private RangeValidator<int> rangeChecker;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralFieldValidator"/> class.
		/// </summary>
		/// <param name="minLength">The min length.</param>
		/// <param name="maxLength">The max length.</param>
		/// <param name="messageTemplate">The message template.</param>
		public GeneralFieldValidator(int minLength, int maxLength, string messageTemplate)
			: base(messageTemplate, null)
		{
			rangeChecker = new RangeValidator<int>(minLength, RangeBoundaryType.Inclusive, maxLength, RangeBoundaryType.Inclusive);
		}

		/// <summary>
		/// Logs one result, under the incoming key, when the length of <paramref name="objectToValidate"/> is out of range.
		/// </summary>
		/// <param name="objectToValidate">The string to validate.</param>
		/// <param name="currentTarget">The object on which the value was found.</param>
		/// <param name="key">The key.</param>
		/// <param name="validationResults">The validation results.</param>
		protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
		{
			int length = (objectToValidate ?? string.Empty).Length;
			if (!rangeChecker.Validate(length).IsValid)
			{
				this.LogValidationResult(validationResults, this.MessageTemplate ?? this.DefaultMessageTemplate, currentTarget, key);
			}
		}

		/// <summary>
		/// Gets the default message template.
		/// </summary>
		/// <value>The default message template.</value>
		protected override string DefaultMessageTemplate
		{
			get
			{
				return "defaultGeneralFieldValidatorMessage";
			}
		}
	}
}
