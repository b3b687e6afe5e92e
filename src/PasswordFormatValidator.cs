using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Encore.Validation.Properties;


namespace Encore.Validation
{
    /// <summary>
    /// Validates that a password adheres to the basic password format rules.
    /// </summary>
    public class PasswordFormatValidator : Microsoft.Practices.EnterpriseLibrary.Validation.Validator<string>
    {
        /// <summary>
        /// The minimum password length
        /// </summary>
        private const int minPasswordLength = 6;

        /// <summary>
        /// The maximum password length
        /// </summary>
        private const int maxPasswordLength = 16;

        /// <summary>
        /// The range checker
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator<int> rangeChecker;

        /// <summary>
        /// Gets the default length of the minimum password.
        /// </summary>
        /// <value>The default length of the minimum password.</value>
        public static int MinPasswordLength
        {
            get
            {
                return minPasswordLength;
            }
        }

        /// <summary>
        /// Gets the max password length.
        /// </summary>
        /// <value>The max password length.</value>
        public static int MaxPasswordLength
        {
            get
            {
                return maxPasswordLength;
            }
        }

        /// <summary>
        /// The regular expression that describes valid characters in a password
        /// </summary>
        private Regex validCharacters = new Regex(Resources.RegexPasswordCharacters);

        /// <summary>
        /// the inverse of a valid space character
        /// </summary>
        private Regex spaceCharacter = new Regex(Resources.RegexPasswordSpaceChar);

        

        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordFormatValidator"/> class.
        /// </summary>
        public PasswordFormatValidator()
            : this(null)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordFormatValidator"/> class.
        /// </summary>
        /// <param name="messageTemplate">The message template.</param>
        public PasswordFormatValidator(string messageTemplate)
            : base(messageTemplate, null)
        {
            // need to call this...
            rangeChecker = new Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator<int>(
                minPasswordLength, 
                Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 
                maxPasswordLength, 
                Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive);
        }


        /// <summary>
        /// This validation ensures that the <paramref name="objectToValidate"/> adheres to the password complexity rules.
        /// </summary>
        /// <param name="objectToValidate">The supplied password</param>
        /// <param name="currentTarget">The name of the target member to which the supplied value is to be assigned.</param>
        /// <param name="key">The name of the member whose value is currently being checked for validity.</param>
        /// <param name="validationResults">A collection of <see cref="ValidationResult"/> instances
        /// to which information about any validation result is appended.</param>
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // Both patterns are read from resources once, when the validator is built, and only
            // read here, so one instance can serve several threads at once.

            // make sure the password isn't empty
            if (!string.IsNullOrEmpty(objectToValidate))
            {
                // first check the password length
                if (!rangeChecker.Validate(objectToValidate.Length).IsValid)
                {
                    // Lengths from 6 to 16 characters, both inclusive, pass. The three checks are
                    // independent, so several results can be logged for one password.
                    this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordInvalidLength, currentTarget, "ExceptionPasswordInvalidLength");
                }

                // check for spaces
                if (spaceCharacter.IsMatch(objectToValidate))
                {
                    // constrain 2:  password must not contain illeagal characters 
                    this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordHasSpace, currentTarget, "ExceptionPasswordHasSpace");
                }

                // check for at least one number
                if (!validCharacters.IsMatch(objectToValidate))
                {
                    // constrain 3:  password must contain at least one number
                    this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordHasNoDigit, currentTarget, "ExceptionPasswordHasNoDigit");
                }
            }
            else
            {
                // Null and empty both log the same result under a fixed key.
                this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordNullOrEmpty, currentTarget, "ExceptionPasswordNullOrEmpty");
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
                return "defaultPasswordFormatValidatorMessage";
            }
        }
    }
}
