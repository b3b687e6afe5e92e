/*
 * Checks a string username and logs a result into the supplied ValidationResults for each rule it
 * fails. A null or empty value logs only the null-or-empty result. Any other value has its length
 * checked against the inclusive range above, then its characters matched against a pattern read
 * from resources. The two checks are independent, so a 60-character name that also fails the
 * pattern logs both results.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Text.RegularExpressions;
using Encore.Validation.Properties;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Encore.Validation
{
    public class UsernameValidator : Validator<string>
    {
        private const int minUsernameLength = 4;
        public static int MinUsernameLength
        {
            get { return minUsernameLength; }
        }

        private const int maxUsernameLength = 50;
        public static int MaxUsernameLength
        {
            get { return maxUsernameLength; }
        }

        private RangeValidator<int> rangeChecker;
        /// <summary>
        /// The pattern text comes from resources and is built once per validator instance, then
        /// reused by every DoValidate call.
        /// </summary>
        private Regex allowedChars = new Regex(Resources.RegexUsernameCharacters);

        #region Constructors

        public UsernameValidator() : this(null)
        {
        }

        /// <summary>
        /// The message template goes to the base class, and the parameterless constructor passes
        /// null here.
        /// </summary>
        public UsernameValidator(string messageTemplate) : base(messageTemplate, null)
        {
            // Both bounds are inclusive, so lengths 4 and 50 pass while 3 and 51 fail.
            rangeChecker = new RangeValidator<int>(minUsernameLength, RangeBoundaryType.Inclusive, maxUsernameLength, RangeBoundaryType.Inclusive);
        }

        #endregion

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if(!string.IsNullOrEmpty(objectToValidate))
            {
                // check length
                if (!rangeChecker.Validate(objectToValidate.Length).IsValid)
                {
                    // Logging does not return, so the character check still runs after a length
                    // failure.
                    this.LogValidationResult(validationResults, Resources.ExceptionUserNameInvalidLength, currentTarget, "ExceptionUserNameInvalidLength");
                }
            
                // check for invalid characters
                if (!allowedChars.IsMatch(objectToValidate))
                {
                    this.LogValidationResult(validationResults, Resources.ExceptionUserNameInvalidChars, currentTarget, "ExceptionUserNameInvalidChars");
                    return;
                }
            }
            else
            {
                // Null and empty values are treated alike and skip both the length and character
                // checks.
                this.LogValidationResult(validationResults, Resources.ExceptionUserNameNullOrEmpty, currentTarget, "ExceptionUserNameNullOrEmpty");
            }
        }

        protected override string DefaultMessageTemplate
        {
            get { return "defaultUsernameValidatorMessage"; }
        }
    }
}
