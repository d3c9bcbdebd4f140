/*
 * Replaces the texts that ASP.NET Core Identity attaches to its validation and operation errors
 * with Polish descriptions. Identity calls these overrides whenever it builds an IdentityError,
 * for example from its password and user validators. The Code of each error is the nameof its
 * method, so it equals the code the base class produces. Code that branches on error codes
 * therefore keeps working, and only Description changes. Any base method that is not overridden
 * here keeps the library's own text.
 */
using Microsoft.AspNetCore.Identity;

namespace velveLix.Areas.Configuration.Classess
{
    public class PolishLocalizedIdentityErrorDescriber : IdentityErrorDescriber
    {
        /// <summary>
        /// Identity uses this error when no more specific error applies.
        /// </summary>
        public override IdentityError DefaultError()
        {
            return new IdentityError { Code = nameof(DefaultError), Description = "Wystąpił nieznany błąd." };
        }
        /// <summary>
        /// Identity returns this error when an update finds that the stored concurrency stamp has
        /// changed since the entity was loaded.
        /// </summary>
        public override IdentityError ConcurrencyFailure()
        {
            return new IdentityError { Code = nameof(ConcurrencyFailure), Description = "Błąd współbieżności, obiekt został już zmodyfikowany." };
        }
        /// <summary>
        /// The code is kept as PasswordMismatch, so callers that test for a wrong current password
        /// still match it.
        /// </summary>
        public override IdentityError PasswordMismatch()
        {
            return new IdentityError { Code = nameof(PasswordMismatch), Description = "Niepoprawne hasło." };
        }
        public override IdentityError InvalidToken()
        {
            return new IdentityError { Code = nameof(InvalidToken), Description = "Nieprawidłowy token." };
        }
        public override IdentityError RecoveryCodeRedemptionFailed()
        {
            return new IdentityError { Code = nameof(RecoveryCodeRedemptionFailed), Description = "Pobranie kodu odzyskiwania nie powiodło się." };
        }
        public override IdentityError LoginAlreadyAssociated()
        {
            return new IdentityError { Code = nameof(LoginAlreadyAssociated), Description = "Użytkownik o tym loginie już istnieje." };
        }
        /// <summary>
        /// The input is interpolated as given; a null name prints as empty quotes. The wording is
        /// fixed text and does not read the allowed user-name characters set in Identity's user
        /// options.
        /// </summary>
        public override IdentityError InvalidUserName(string userName)
        {
            return new IdentityError { Code = nameof(InvalidUserName), Description = $"Nazwa użytkownika '{userName}' jest nieprawidłowa, może zawierać tylko litery lub cyfry." };
        }
        public override IdentityError InvalidEmail(string email)
        {
            return new IdentityError { Code = nameof(InvalidEmail), Description = $"Adres e-mail '{email}' jest nieprawidłowy." };
        }
        /// <summary>
        /// Identity raises this through its user validator when another user already holds the same
        /// normalised name.
        /// </summary>
        public override IdentityError DuplicateUserName(string userName)
        {
            return new IdentityError { Code = nameof(DuplicateUserName), Description = $"Nazwa '{userName}' jest już zajęta." };
        }
        public override IdentityError DuplicateEmail(string email)
        {
            return new IdentityError { Code = nameof(DuplicateEmail), Description = $"Adres e-mail '{email}' jest już zajęty." };
        }
        /// <summary>
        /// Identity's role validator produces this error for a role name it rejects.
        /// </summary>
        public override IdentityError InvalidRoleName(string role)
        {
            return new IdentityError { Code = nameof(InvalidRoleName), Description = $"Nazwa roli '{role}' jest niepoprawna." };
        }
        public override IdentityError DuplicateRoleName(string role)
        {
            return new IdentityError { Code = nameof(DuplicateRoleName), Description = $"Rola '{role}' już istnieje." };
        }
        /// <summary>
        /// Identity raises this when a password is added to a user who already has one.
        /// </summary>
        public override IdentityError UserAlreadyHasPassword()
        {
            return new IdentityError { Code = nameof(UserAlreadyHasPassword), Description = $"Użytkownik ma już ustawione hasło." };
        }
        /// <summary>
        /// Identity raises this when a lockout is requested for a user whose lockout is disabled.
        /// </summary>
        public override IdentityError UserLockoutNotEnabled()
        {
            return new IdentityError { Code = nameof(UserLockoutNotEnabled), Description = $"Blokada konta nie jest włączona dla tego użytkownika." };
        }
        public override IdentityError UserAlreadyInRole(string role)
        {
            return new IdentityError { Code = nameof(UserAlreadyInRole), Description = $"Użytkownik korzysta już z roli '{role}'." };
        }
        public override IdentityError UserNotInRole(string role)
        {
            return new IdentityError { Code = nameof(UserNotInRole), Description = $"Użytkownika nie ma w roli '{role}'." };
        }
        /// <summary>
        /// The length comes from the configured required password length. For example,
        /// PasswordTooShort(8) gives "Hasło musi składać się z co najmniej 8 znaków."
        /// </summary>
        public override IdentityError PasswordTooShort(int length)
        {
            return new IdentityError { Code = nameof(PasswordTooShort), Description = $"Hasło musi składać się z co najmniej {length} znaków." };
        }
        /// <summary>
        /// The count is the configured number of required distinct characters. For example, 3 gives
        /// "...co najmniej 3 unikalnych znaków."
        /// </summary>
        public override IdentityError PasswordRequiresUniqueChars(int uniqueChars)
        {
            return new IdentityError { Code = nameof(PasswordRequiresUniqueChars), Description = $"Hasło musi składać się z co najmniej {uniqueChars} unikalnych znaków." };
        }
        /// <summary>
        /// Identity's password validator emits this and the following three errors independently.
        /// One weak password can therefore collect several of these messages at once.
        /// </summary>
        public override IdentityError PasswordRequiresNonAlphanumeric()
        {
            return new IdentityError { Code = nameof(PasswordRequiresNonAlphanumeric), Description = "Hasło musi zawierać co najmniej jeden znak niebędący literą lub cyfrą." };
        }
        public override IdentityError PasswordRequiresDigit()
        {
            return new IdentityError { Code = nameof(PasswordRequiresDigit), Description = "Hasło musi zawierać co najmniej jedną cyfrę (0-9)." };
        }
        public override IdentityError PasswordRequiresLower()
        {
            return new IdentityError { Code = nameof(PasswordRequiresLower), Description = "Hasło musi zawierać co najmniej jedną małą literę (a-z)." };
        }
        public override IdentityError PasswordRequiresUpper()
        {
            return new IdentityError { Code = nameof(PasswordRequiresUpper), Description = "Hasło musi zawierać co najmniej jedną wielką literę (A-Z)." };
        }
    }
}
