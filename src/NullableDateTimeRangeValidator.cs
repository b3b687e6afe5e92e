using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Encore.Validation
{
    /// <summary>
    /// <para>Represents validation of a <see cref="Nullable{T}">Nullable</see> <see cref="DateTime"/> value against a configured range.</para>
    /// </summary>
    /// <remarks>
    /// <para>If the value is not null, it is valid if it is within the constraints of the underlying DateTimeRangeValidator.  This 
    /// behavior is desirable if the type is <c>Nullable</c> (you want to allow <c>null</c>), but be sure you are not confusing 
    /// the meaning of <c>null</c> with something else.  You should probably have a <see cref="NotNullValidator"/> in conjuction with this,
    /// if that is the case.  Nulls are treated as if they are always valid, because the nullable type implies there <i>may</i> be no value,
    /// and therefore do not violate any constraints.</para>
    /// <para>The type constraint of this validator is <see cref=" Nullable{DateTime}"/>.</para>
    /// <para>Bounds are defined in terms of points in time, and may be inclusive, exclusive, or ignored. Ignored bounds will always pass validation.</para>
    /// </remarks>
    public class NullableDateTimeRangeValidator : Validator<Nullable<DateTime>>
    {
        /// <summary>
        /// The wrapped validator holds the range, and this class only adds the treatment of null.
        /// </summary>
        DateTimeRangeValidator dateTimeRangeValidator;

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableDateTimeRangeValidator"/> class
        /// for an upper bound.
        /// </summary>
        /// <param name="upperBound">The <see cref="DateTime"/> that is the upper bound for the range.</param>
        /// <remarks>The parameter will be interpreted as an inclusive upper bound. If the value does not have a value
        /// it will be assumed to validate successfully.</remarks>
        public NullableDateTimeRangeValidator(DateTime upperBound)
            : this(DateTime.MinValue, RangeBoundaryType.Ignore, upperBound, RangeBoundaryType.Inclusive, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableDateTimeRangeValidator"/> class
        /// for an upper bound.
        /// </summary>
        /// <param name="upperBound">The <see cref="DateTime"/> that is the upper bound for the range.</param>
        /// <param name="messageTemplate">The message template to use when logging results.</param>
        /// <remarks>The parameter will be interpreted as an inclusive upper bound. If the value does not have a value
        /// it will be assumed to validate successfully.</remarks>
        public NullableDateTimeRangeValidator(DateTime upperBound, string messageTemplate)
            : this(DateTime.MinValue, RangeBoundaryType.Ignore, upperBound, RangeBoundaryType.Inclusive, messageTemplate)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableDateTimeRangeValidator"/> class for the specified range of values
        /// with inclusive bounds.
        /// </summary>
        /// <param name="lowerBound">The <see cref="DateTime"/> to serve as the bottom end of the range.</param>
        /// <param name="upperBound">The <see cref="DateTime"/> to serve as the top end of the range.</param>
        public NullableDateTimeRangeValidator(DateTime lowerBound, DateTime upperBound)
            : this(lowerBound, RangeBoundaryType.Inclusive, upperBound, RangeBoundaryType.Inclusive, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableDateTimeRangeValidator"/> class for the specified range of values
        /// with inclusive bounds.
        /// </summary>
        /// <param name="lowerBound">The <see cref="DateTime"/> to serve as the bottom end of the range.</param>
        /// <param name="upperBound">The <see cref="DateTime"/> to serve as the top end of the range.</param>
        /// <param name="messageTemplate">The message template to use when logging results.</param>
        public NullableDateTimeRangeValidator(DateTime lowerBound, DateTime upperBound, string messageTemplate)
            : this(lowerBound, RangeBoundaryType.Inclusive, upperBound, RangeBoundaryType.Inclusive, messageTemplate)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableDateTimeRangeValidator"/> class for the specified range of values
        /// with inclusive bounds.
        /// </summary>
        /// <param name="lowerBound">The <see cref="DateTime"/> to serve as the bottom end of the range.</param>
        /// <param name="lowerBoundType">Not used; the lower bound is always inclusive.</param>
        /// <param name="upperBound">The <see cref="DateTime"/> to serve as the top end of the range.</param>
        /// <param name="upperBoundType">Not used; the upper bound is always inclusive.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "upperBoundType")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "lowerBoundType")]
        public NullableDateTimeRangeValidator(DateTime lowerBound, RangeBoundaryType lowerBoundType, DateTime upperBound, RangeBoundaryType upperBoundType)
            : this(lowerBound, RangeBoundaryType.Inclusive, upperBound, RangeBoundaryType.Inclusive, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableDateTimeRangeValidator"/> class for the specified range of values
        /// with particular inclusive or exlusive semantics for each end.
        /// </summary>
        /// <param name="lowerBound">The <see cref="DateTime"/> to serve as the bottom end of the range.</param>
        /// <param name="lowerBoundType">A <see cref="RangeBoundaryType"/> value determining the inclusive or exclusive semantics for the lower bound.</param>
        /// <param name="upperBound">The <see cref="DateTime"/> to serve as the top end of the range.</param>
        /// <param name="upperBoundType">A <see cref="RangeBoundaryType"/> value determining the inclusive or exclusive semantics for the upper bound.</param>
        /// <param name="messageTemplate">The message template to use when logging results.</param>
        public NullableDateTimeRangeValidator(DateTime lowerBound, RangeBoundaryType lowerBoundType, DateTime upperBound, RangeBoundaryType upperBoundType, string messageTemplate)
            : base(messageTemplate, null)
        {
            // The message template is passed to the inner validator as well, so its results carry
            // the caller's template. The four-argument overload passes Inclusive for both ends
            // whatever bound types it is given.
            this.dateTimeRangeValidator = new DateTimeRangeValidator(
                lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate);
        }

        /// <summary>
        /// Validates the value.
        /// </summary>
        /// <param name="objectToValidate"></param>
        /// <param name="currentTarget"></param>
        /// <param name="key"></param>
        /// <param name="validationResults"></param>
        protected override void DoValidate(Nullable<DateTime> objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // A null value logs nothing and so always passes.
            if (objectToValidate.HasValue)
            {
                // Results go straight into the caller's collection. The key and currentTarget are
                // not forwarded to the inner validator.
                this.dateTimeRangeValidator.Validate(objectToValidate.Value, validationResults);
            }
        }

        /// <summary>
        /// Gets the default message template.
        /// </summary>
        /// <value>The default message template.</value>
        protected override string DefaultMessageTemplate
        {
            get { return "Default NullableDateTimeRangeValidator error message"; }
        }
    }
}
