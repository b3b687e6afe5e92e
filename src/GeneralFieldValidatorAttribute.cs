using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Diagnostics.CodeAnalysis;


namespace Encore.Validation
{
	/// <summary>
	/// An atribute type used to add the <see cref="GeneralFieldValidator"/>
	/// to the validation of a specific member by decorating the field/member.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
	public sealed class GeneralFieldValidatorAttribute : ValidatorAttribute
	{
		/// <summary>
		/// the minimum length of the string
		/// </summary>
		private int minLength;

		/// <summary>
		/// The maximum length of the string
		/// </summary>
		private int maxLength;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralFieldValidatorAttribute"/> class.
		/// </summary>
		/// <param name="minLength">The min length.</param>
		/// <param name="maxLength">The max length.</param>
		public GeneralFieldValidatorAttribute( int minLength, int maxLength )
		{
			// The bounds are stored as given, and nothing here checks that minLength is at most
			// maxLength. The single-argument constructor sets minLength to 0.
			this.minLength = minLength;
			this.maxLength = maxLength;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralFieldValidatorAttribute"/> class, set the <see cref="minLength"/> property to 0.
		/// </summary>  
		/// <param name="maxLength">The maximum length of the string</param>
		public GeneralFieldValidatorAttribute( int maxLength )
			: this(0, maxLength)
		{
		}

		/// <summary>
		/// When implemented in a derived class, creates the <see cref="GeneralFieldValidator"/>
		/// described by the configuration object.
		/// </summary>
		/// <param name="targetType">The <see cref="System.Type"/> of object that is being validated.</param>
		/// <returns>The created <see cref="Validator"/>.</returns>
		protected override Validator DoCreateValidator( Type targetType )
		{
			// A new validator is built from the stored bounds on every call.
			return new GeneralFieldValidator(minLength, maxLength, MessageTemplate);
		}
	}
}
