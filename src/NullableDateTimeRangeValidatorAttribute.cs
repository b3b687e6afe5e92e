using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Encore.Validation.Properties;
using System.Globalization;

namespace Encore.Validation
{
    /// <summary>
    /// An atribute type used to add the <see cref="NullableDateTimeRangeValidator"/>
    /// to the validation of a specific member by decorating the field/member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    [SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
    public sealed class NullableDateTimeRangeValidatorAttribute : ValidatorAttribute
    {
        /// <summary>
        /// These are set once in the constructor. The upper-bound-only form stores
        /// DateTime.MinValue with Ignore as the lower bound.
        /// </summary>
        private DateTime lowerBound;
        private RangeBoundaryType lowerBoundType;
        private DateTime upperBound;
        private RangeBoundaryType upperBoundType;

        /// <summary>
        /// Initializes a new instance of the <see cref="NullableDateTimeRangeValidatorAttribute"/> class for an inclusive upper bound.
        /// </summary>
        /// <remarks>The parameter will be interpreted as an inclusive upper bound.</remarks>
        /// <param name="upperBound">The DateTime that is the upper bound for the range.</param>
        public NullableDateTimeRangeValidatorAttribute(string upperBound)
            : this(DateTime.MinValue, RangeBoundaryType.Ignore, NullableDateTimeRangeValidatorAttribute.ConvertISO8601StringToDateTime(upperBound), RangeBoundaryType.Inclusive)
        { }

        /// <summary>
        /// Initiazlies a new instance of the <see cref="NullableDateTimeRangeValidatorAttribute"/> class for the specified range of values
        /// with inclusive bounds.
        /// </summary>
        /// <param name="lowerBound">The DateTime to serve as the bottom end of the range.</param>
        /// <param name="upperBound">The DateTime to serve as the top end of the range.</param>
        public NullableDateTimeRangeValidatorAttribute(string lowerBound, string upperBound)
            : this(NullableDateTimeRangeValidatorAttribute.ConvertISO8601StringToDateTime(lowerBound), RangeBoundaryType.Inclusive, NullableDateTimeRangeValidatorAttribute.ConvertISO8601StringToDateTime(upperBound), RangeBoundaryType.Inclusive)
        { }

        /// <summary>
        /// Initiazlies a new instance of the <see cref="NullableDateTimeRangeValidatorAttribute"/> class for the specified range of values
        /// with particular inclusive or exlusive semantics for each end.
        /// </summary>
        /// <param name="lowerBound">The DateTime to serve as the bottom end of the range.</param>
        /// <param name="lowerBoundType">A <see cref="RangeBoundaryType"/> value determining the inclusive or exclusive semantics for the lower bound.</param>
        /// <param name="upperBound">The DateTime to serve as the top end of the range.</param>
        /// <param name="upperBoundType">A <see cref="RangeBoundaryType"/> value determining the inclusive or exclusive semantics for the upper bound.</param>
        public NullableDateTimeRangeValidatorAttribute(string lowerBound, RangeBoundaryType lowerBoundType, string upperBound, RangeBoundaryType upperBoundType)
            : this(NullableDateTimeRangeValidatorAttribute.ConvertISO8601StringToDateTime(lowerBound), lowerBoundType, NullableDateTimeRangeValidatorAttribute.ConvertISO8601StringToDateTime(upperBound), upperBoundType)
        { }

        /// <summary>
        /// Initiazlies a new instance of the <see cref="NullableDateTimeRangeValidatorAttribute"/> class for the specified range of values
        /// with particular inclusive or exlusive semantics for each end.
        /// </summary>
        /// <param name="lowerBound">The DateTime to serve as the bottom end of the range.</param>
        /// <param name="lowerBoundType">A <see cref="RangeBoundaryType"/> value determining the inclusive or exclusive semantics for the lower bound.</param>
        /// <param name="upperBound">The DateTime to serve as the top end of the range.</param>
        /// <param name="upperBoundType">A <see cref="RangeBoundaryType"/> value determining the inclusive or exclusive semantics for the upper bound.</param>
        private NullableDateTimeRangeValidatorAttribute(DateTime lowerBound, RangeBoundaryType lowerBoundType, DateTime upperBound, RangeBoundaryType upperBoundType)
        {
            this.lowerBound = lowerBound;
            this.lowerBoundType = lowerBoundType;
            this.upperBound = upperBound;
            this.upperBoundType = upperBoundType;
        }

        /// <summary>
        /// When implemented in a derived class, creates he <see cref="Validator"/> described by the configuration object.
        /// </summary>
        /// <param name="targetType">The <see cref="Type"/> of object that is being validated.</param>
        /// <returns>The created <see cref="Validator"/>.</returns>
        protected override Validator DoCreateValidator(Type targetType)
        {
            // A fresh validator is built from the stored bounds each time.
            return new NullableDateTimeRangeValidator(this.lowerBound, this.lowerBoundType, this.upperBound, this.upperBoundType, this.MessageTemplate);
        }

        /// <summary>
        /// Converts an ISO8601 complient string to a DateTime, or throws if the input was invalid.
        /// YYYY'-'MM'-'DD'T'H24':'MI':'SS
        /// Example: 1995-09-28T06:00:00
        /// </summary>
        /// <param name="iso8601DateString">The ISO8601 date string</param>
        /// <returns>The date time</returns>
        /// <exception cref="ArgumentException">Thrown if the date string isn't valid.</exception>
        private static DateTime ConvertISO8601StringToDateTime(string iso8601DateString)
        {
            // Null or empty input raises the same exception as an unparsable string.
            if (string.IsNullOrEmpty(iso8601DateString))
            {
                throw new ArgumentException(Resources.ExceptionInvalidDateString, "iso8601DateString");
            }

            DateTime dt;

            // The "s" format needs exactly yyyy-MM-ddTHH:mm:ss, with no fraction or offset. For
            // example "1995-09-28T06:00:00" parses and "1995-09-28" throws. AssumeLocal gives the
            // result DateTimeKind.Local. A bad string throws when the attribute is constructed,
            // that is, when attributes are read by reflection.
            if (!DateTime.TryParseExact(
                iso8601DateString,
                "s", // for sortable... 
                          System.Globalization.CultureInfo.InvariantCulture,
                          DateTimeStyles.AssumeLocal,
                          out dt))
            {
                throw new ArgumentException(Resources.ExceptionInvalidDateString, "iso8601DateString");
            }

            return dt;
        }
    }
}
