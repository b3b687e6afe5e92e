/*
 * Exercises the Encore validators one by one, then through Validation.Validate on a decorated
 * class. For each failing value the tests check the keys and messages logged and their order.
 * Single asserts that exactly one failure was logged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Encore.Validation.Tests
{
    using Microsoft.Practices.EnterpriseLibrary.Validation;

    public class ValidatorTests
    {
        /// <summary>
        /// The keys keep the order they were logged in, so comparing arrays also checks the order
        /// in which the rules ran.
        /// </summary>
        private static string[] Keys(ValidationResults results)
        {
            return results.Select(r => r.Key).ToArray();
        }

        [Fact]
        public void EmailAddressValidatorChecksLengthBeforeFormat()
        {
            EmailAddressValidator validator = new EmailAddressValidator();
            Assert.True(validator.Validate("ann.lee@example.com").IsValid);

            // A short but well-formed address logs only the length failure. Here the code sits in
            // Message and errInvalidEmailAddress sits in Key, the reverse of the password
            // validators' layout.
            ValidationResult result = validator.Validate("a@b.c").Single();
            Assert.Equal(("emailLength", "errInvalidEmailAddress"), (result.Message, result.Key));
            Assert.Equal("emailInvalidFormat", validator.Validate("not-an-address").Single().Message);
            Assert.Equal("emailNullOrEmpty", validator.Validate(null).Single().Message);
            Assert.Equal("Bad address", new EmailAddressValidator("Bad address").Validate("a@b.c").Single().Message);
        }

        [Fact]
        public void PasswordFormatValidatorLogsEachFailedRule()
        {
            PasswordFormatValidator validator = new PasswordFormatValidator();
            Assert.True(validator.Validate("secret42").IsValid);
            // "a b" breaks three rules, each logging its own result in this order; the empty
            // string logs only the null-or-empty result.
            Assert.Equal(new[] { "ExceptionPasswordInvalidLength", "ExceptionPasswordHasSpace", "ExceptionPasswordHasNoDigit" },
                Keys(validator.Validate("a b")));
            ValidationResult result = validator.Validate("").Single();
            Assert.Equal(("Password can not be empty", "ExceptionPasswordNullOrEmpty"), (result.Message, result.Key));

            // one instance shared by two threads
            Func<bool> validateMany = () => Enumerable.Range(0, 5000).All(i => validator.Validate("secret42").IsValid);
            // Result blocks until each task ends, so a single good password reported invalid under
            // concurrent use fails the test.
            Task<bool>[] runs = { Task.Factory.StartNew(validateMany, TaskCreationOptions.LongRunning), Task.Factory.StartNew(validateMany, TaskCreationOptions.LongRunning) };
            Assert.All(runs, run => Assert.True(run.Result));
        }

        [Fact]
        public void EnhancedPasswordFormatValidatorLogsEachFailedRule()
        {
            EnhancedPasswordFormatValidator validator = new EnhancedPasswordFormatValidator();
            Assert.True(validator.Validate("Str0ng!Passw0rd").IsValid);
            // "short" lacks a digit and a special character and is too short, which gives three
            // results.
            Assert.Equal(new[] { "ExceptionPasswordInvalidLength", "ExceptionPasswordHasNoDigit", "ExceptionPasswordNoSpecial" },
                Keys(validator.Validate("short")));
            Assert.Equal(new[] { "ExceptionPasswordNoAlpha" }, Keys(validator.Validate("1234567890!!")));
            // This password passes every other rule and logs only the banned-keyword result.
            ValidationResult result = validator.Validate("my!BOSS12345x").Single();
            Assert.Equal(("Password should not contain a keyword.", "ExceptionPasswordBannedKeyword"), (result.Message, result.Key));
            Assert.Equal("ExceptionPasswordNullOrEmpty", validator.Validate(null).Single().Key);
        }

        [Fact]
        public void UsernameValidatorChecksLengthAndCharacters()
        {
            UsernameValidator validator = new UsernameValidator();
            Assert.True(validator.Validate("ann_lee").IsValid);
            Assert.True(validator.Validate("annie").IsValid);
            Assert.Equal(new[] { "ExceptionUserNameInvalidLength", "ExceptionUserNameInvalidChars" }, Keys(validator.Validate("a b")));
            Assert.Equal("Username can not be empty", validator.Validate(null).Single().Message);
        }

        [Fact]
        public void NullableDateTimeRangeValidatorPassesNullAndChecksTheRange()
        {
            // The upper bound is inclusive, since the last day of 2000 passes and the first day of
            // 2001 fails. A null value passes unchecked.
            NullableDateTimeRangeValidator validator = new NullableDateTimeRangeValidator(new DateTime(2000, 1, 1), new DateTime(2000, 12, 31), "Out of range");
            Assert.True(validator.Validate(null).IsValid);
            Assert.True(validator.Validate(new DateTime(2000, 12, 31)).IsValid);
            Assert.Equal("Out of range", validator.Validate(new DateTime(2001, 1, 1)).Single().Message);
        }

        [Fact]
        public void NullableDateTimeRangeValidatorAttributeNeedsSortableBounds()
        {
            ArgumentException error = Assert.Throws<ArgumentException>(() => new NullableDateTimeRangeValidatorAttribute("1995-09-28"));
            Assert.StartsWith("Date must be in ISO8601 format.", error.Message);
            // A single bound acts as the upper one: DateTime.MinValue passes, one second past it
            // fails.
            Validator upperOnly = new NullableDateTimeRangeValidatorAttribute("2000-01-01T00:00:00").CreateValidator(typeof(DateTime?));
            Assert.True(upperOnly.Validate(DateTime.MinValue).IsValid);
            Assert.False(upperOnly.Validate(new DateTime(2000, 1, 1, 0, 0, 1)).IsValid);
        }

        [Fact]
        public void GeneralFieldValidatorFromItsAttributeChecksTheLength()
        {
            // The bounds are inclusive, so five characters pass and six fail with the given
            // template.
            Validator validator = new GeneralFieldValidatorAttribute(2, 5) { MessageTemplate = "2 to 5" }.CreateValidator(typeof(string));
            Assert.True(validator.Validate("abcde").IsValid);
            Assert.Equal("2 to 5", validator.Validate("abcdef").Single().Message);
            // Null counts as an empty string, so its length 0 is below the minimum of 2. The
            // single-argument attribute lets null through.
            Assert.False(validator.Validate(null).IsValid);
            Assert.True(new GeneralFieldValidatorAttribute(50).CreateValidator(typeof(string)).Validate(null).IsValid);
        }

        private class SignUp
        {
            [UsernameValidator]
            public string Username { get; set; }

            [PasswordFormatValidator]
            public string Password { get; set; }

            [EmailAddressValidator]
            public string Email { get; set; }

            [NullableDateTimeRangeValidator("1900-01-01T00:00:00", "2010-12-31T23:59:59", MessageTemplate = "Birth date out of range")]
            public DateTime? BirthDate { get; set; }

            [GeneralFieldValidator(1, 20, MessageTemplate = "City must be 1 to 20 characters")]
            public string City { get; set; }
        }

        [Fact]
        public void DecoratedObjectIsValidatedThroughItsAttributes()
        {
            SignUp good = new SignUp { Username = "ann_lee", Password = "secret42", Email = "ann@example.com", BirthDate = new DateTime(1980, 5, 1), City = "Oslo" };
            Assert.True(Validation.Validate(good).IsValid);

            SignUp bad = new SignUp { Username = "a b", Password = "", Email = "ann@", BirthDate = new DateTime(2020, 1, 1), City = "" };
            ValidationResults results = Validation.Validate(bad);
            // The expected order follows the properties as GetProperties returns them. Email is
            // keyed by its property name, whereas a direct call with a null key gave
            // errInvalidEmailAddress. The birth-date result carries a null key.
            Assert.Equal(new[] { "ExceptionUserNameInvalidLength", "ExceptionUserNameInvalidChars", "ExceptionPasswordNullOrEmpty", "Email", null, "City" }, Keys(results));
            // Skip(3) drops the username and password results, so these messages line up with
            // Email, BirthDate and City.
            Assert.Equal(new[] { "emailLength", "Birth date out of range", "City must be 1 to 20 characters" }, results.Skip(3).Select(r => r.Message).ToArray());
            // Validation.Validate passes the object as currentTarget, so every keyed result
            // carries the form itself.
            Assert.All(results.Where(r => r.Key != null), r => Assert.Same(bad, r.Target));
        }
    }
}
