/*
 * Validates one well-formed and one faulty sign-up form through the validator attributes on
 * SignUpForm's properties and prints what each logs. It then checks one password against the
 * enhanced rules and shows the exception that the empty-string guard throws.
 */
using System;
using Encore.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation;

SignUpForm good = new SignUpForm { Username = "ann_lee", Password = "secret42", Email = "ann@example.com", BirthDate = new DateTime(1980, 5, 1), City = "Oslo" };
SignUpForm bad = new SignUpForm { Username = "a b", Password = "", Email = "ann@", BirthDate = new DateTime(2020, 1, 1), City = "" };

Print("Good sign-up form", Validation.Validate(good));
Print("Bad sign-up form", Validation.Validate(bad));
Print("Enhanced password \"boss1234\"", new EnhancedPasswordFormatValidator().Validate("boss1234"));

try
{
    ArgumentValidation.CheckForEmptyString("", "city");
}
catch (ArgumentException e)
{
    Console.WriteLine("CheckForEmptyString(\"\", \"city\") threw: " + e.Message);
}

// Prints ": valid" when nothing was logged, otherwise one indented line per result in the logged
// order. A null key prints as empty text, because concatenation treats null as empty.
static void Print(string title, ValidationResults results)
{
    Console.WriteLine(title + (results.IsValid ? ": valid" : ":"));
    foreach (ValidationResult result in results)
    {
        Console.WriteLine("  " + result.Key + ": " + result.Message);
    }
}

class SignUpForm
{
    [UsernameValidator]
    public string Username { get; set; }

    [PasswordFormatValidator]
    public string Password { get; set; }

    [EmailAddressValidator]
    public string Email { get; set; }

    [NullableDateTimeRangeValidator("1900-01-01T00:00:00", "2010-12-31T23:59:59", MessageTemplate = "Birth date must be from 1900 to 2010")]
    public DateTime? BirthDate { get; set; }

    /// <summary>
    /// With a minimum of 1, the empty City of the faulty form fails.
    /// </summary>
    [GeneralFieldValidator(1, 40, MessageTemplate = "City must be 1 to 40 characters")]
    public string City { get; set; }
}
