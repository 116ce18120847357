using System.Net.Mail;

namespace CheckDrive_WPF.Helper {
    internal class EmailValidationHelper {
        public static bool IsValidEmail(string email) {
            try {
                var addr = new MailAddress(email);
                return addr.Address == email;
            } catch {
                return false;
            }
        }
    }
}
