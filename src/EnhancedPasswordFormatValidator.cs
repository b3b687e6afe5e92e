using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Encore.Validation
{
	/// <summary>
	/// This class validates that the password does not contain a banned keyword, is between 12 and 255 characters, and contains at least
	/// one letter, one number, and one special character
	/// </summary>
	public class EnhancedPasswordFormatValidator : Microsoft.Practices.EnterpriseLibrary.Validation.Validator<string>
	{
		/// <summary>
		/// The minimum lenth of a password
		/// </summary>
		private const int _minPasswordLength = 12;
	
		/// <summary>
		/// The max length of a password
		/// </summary>
		/// <remarks>we need this to be at least 126 characters for LdapMembershipProvider() reasons</remarks>
		private const int _maxPasswordLength = 255;
		/// <summary>
		/// Gets the default password length.
		/// </summary>
		/// <value>The default password length.</value>
		public static int MinPasswordLength
		{
			get
			{
				return _minPasswordLength;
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
				return _maxPasswordLength;
			}
		}

		/// <summary>
		/// The special characters accepted by this validator
		/// </summary>
		/// <remarks>~,!,@,#,$,%,^,*,",",.,;,:,|,=,+,-</remarks>
		private const string _specials = "~!@#$%^*,.;:|=+-" ;
		/// <summary>
		/// Gets the special chars.
		/// </summary>
		/// <remarks>This list can be used if you need to provide the password provider with a list of special chars that 
		/// the CheckForRequiredSpecialChars i.e. ~!@#$%^*,.;:|=+-
		/// </remarks>
		public static string SpecialChars
		{
			get
			{
				return _specials;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EnhancedPasswordFormatValidator"/> class.
		/// </summary>
		public EnhancedPasswordFormatValidator()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EnhancedPasswordFormatValidator"/> class.
		/// </summary>
		/// <param name="messageTemplate">The message template.</param>
		public EnhancedPasswordFormatValidator(string messageTemplate)
			: base(messageTemplate, null)
		{
		}

		/// <summary>
		/// This validation ensure that the password meets several guidelines
		/// 		1.  The password is not empty
		/// 		2.  IS between 12 and 255 characters in length
		/// 		3.  The password contains letters
		/// 		4.  The password contains numbers
		/// 		5.  The password contain at least one special character
		/// 		6.  The password does not contain any of the banned keywords
		/// </summary>
		/// <param name="objectToValidate">The supplied password</param>
		/// <param name="currentTarget">The name of the target member to which the supplied value is to be assigned.</param>
		/// <param name="key">The name of the member whose value is currently being checked for validity.</param>
		/// <param name="validationResults">A collection of <see cref="ValidationResult"/> instances
		/// to which information about any validation result is appended.</param>
		protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
		{
			// check if not empty
			if (!string.IsNullOrEmpty(objectToValidate))
			{
				// The character array is built once and shared by the three character-class checks
				// below.
				char[] cArray = objectToValidate.ToCharArray();

				// if length is not 12 or > 255
				if (!this.checkLength( objectToValidate ))
				{
					// The checks do not short-circuit, so one password can log several results.
					// Each result uses a fixed key, not the incoming key.
					this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordInvalidLength, currentTarget, "ExceptionPasswordInvalidLength");
				}

				// check for letters
				if (!this.checkAlpha(cArray))
				{
					this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordNoAlpha, currentTarget, "ExceptionPasswordNoAlpha");
				}

				// check for numbers
				if (!this.checkNumeric(cArray))
				{
					this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordHasNoDigit, currentTarget, "ExceptionPasswordHasNoDigit");
				}
				
				// check for specials
				if (!this.checkSpecial(cArray))
				{
					this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordNoSpecial, currentTarget, "ExceptionPasswordNoSpecial");
				}

				// check for keywords
				if (!this.checkKeyword(objectToValidate))
				{
					this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordBannedKeyword, currentTarget, "ExceptionPasswordBannedKeyword");
				}

			}
			else
			{
				this.LogValidationResult(validationResults, Encore.Validation.Properties.Resources.ExceptionPasswordNullOrEmpty, currentTarget, "ExceptionPasswordNullOrEmpty");
			}
		}

		/// <summary>
		/// Checks the special.
		/// </summary>
		/// <param name="cArray">an array of characters to validate</param>
		/// <returns>True if the supplied charcter string contains special characters</returns>
		private bool checkSpecial(char[] cArray)
		{
			bool found = false;

			foreach (char item in cArray)
			{
				// Only characters listed in _specials count. For example & or _ do not.
				if (_specials.Contains(item.ToString()))
				{
					found = true;
					break;
				}
			}

			return found;
		}
		/// <summary>
		/// Checks the numeric.
		/// </summary>
		/// <param name="cArray">an array of characters to validate</param>
		/// <returns>True if the supplied charcter array contains numbers</returns>
		private bool checkNumeric(char[] cArray)
		{
			bool found = false;

			foreach (char item in cArray)
			{
				// char.IsDigit accepts any Unicode decimal digit, not just 0 to 9.
				if (char.IsDigit(item))
				{
					found = true;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// Checks that the password contains alpha characters
		/// </summary>
		/// <param name="cArray">an array of characters to validate</param>
		/// <returns>True if the supplied charcter array contains letters</returns>
		private bool checkAlpha(char[] cArray)
		{
			bool found = false;

			foreach (char item in cArray)
			{
				// char.IsLetter accepts letters from any script.
				if (char.IsLetter(item))
				{
					found = true;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// Checks the keyword.
		/// </summary>
		/// <param name="objectToValidate">The string to validate</param>
		/// <returns>True if the supplied password does not contain a banned keyword</returns>
		private bool checkKeyword(string objectToValidate)
		{
            bool found = true;
            // The banned list comes from resources, split on '|' with empty entries dropped.
            // Matching is a case-insensitive substring test, so a keyword inside a longer word
            // also fails.
            string[] sArray = Encore.Validation.Properties.Resources.BannedKeywords.Split(new char[]{'|'}, StringSplitOptions.RemoveEmptyEntries);

			foreach (string item in sArray)
			{
				if (objectToValidate.ToLower().Contains(item.ToLower()))
				{
					found = false;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// Checks the length of the password.
		/// </summary>
		/// <param name="objectToValidate">The string to validate</param>
		/// <returns>True if the password is between 12 and 255 characters, otherwise, false</returns>
		private bool checkLength(string objectToValidate)
		{
			// Lengths from 12 to 255 UTF-16 characters, both inclusive, pass. For example an
			// 11-character password fails.
			return ((objectToValidate.Length >= _minPasswordLength) && (objectToValidate.Length <= _maxPasswordLength));
		}
		
		/// <summary>
		/// Gets the default message template.
		/// </summary>
		/// <value>The default message template.</value>
		protected override string DefaultMessageTemplate
		{
			get 
			{
				return "defaultEnhancedPasswordFormatValidatorMessage";
			}
		}

	}
}
