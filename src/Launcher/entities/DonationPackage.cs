/*
 * Describes one purchasable package. DonationLine prints Price, Points and Bonus, and builds the
 * payment address from ExecURL, the session id and Sku.
 */
using System;

namespace Launcher.Entities
{
    public class DonationPackage
    {
        public string? Sku { get; set; }
        public string? Title { get; set; }
        public string? Comment { get; set; }
        public string? Image { get; set; }

        public Double Price { get; set; }
        public Double Points { get; set; }
        public Double Bonus { get; set; }

        public string? ExecURL { get; set; }

    }
}
