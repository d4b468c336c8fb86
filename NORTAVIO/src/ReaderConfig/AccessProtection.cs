/*
 * Groups the text keys for the reader's access protection settings as constants in a struct with
 * no instance data. Each value is "AccessProtection." followed by the member's own name, so
 * Lock_CFG22_29 maps to "AccessProtection.Lock_CFG22_29".
 */
using System;

namespace NORTAVIO.ReaderConfig {
    public struct AccessProtection {
        /// <summary>
        /// Public const strings are copied into every assembly that uses them at compile time.
        /// After changing a value here, those callers must be rebuilt before they see it.
        /// </summary>
        public const String Password = "AccessProtection.Password";
        /// <summary>
        /// Single-number keys run from CFG0 to CFG21, then only CFG36 to CFG39, CFG48 and CFG63.
        /// All other numbers appear only inside the range keys below.
        /// </summary>
        public const String Lock_CFG0 = "AccessProtection.Lock_CFG0";
        public const String Lock_CFG1 = "AccessProtection.Lock_CFG1";
        public const String Lock_CFG2 = "AccessProtection.Lock_CFG2";
        public const String Lock_CFG3 = "AccessProtection.Lock_CFG3";
        public const String Lock_CFG4 = "AccessProtection.Lock_CFG4";
        public const String Lock_CFG5 = "AccessProtection.Lock_CFG5";
        public const String Lock_CFG6 = "AccessProtection.Lock_CFG6";
        public const String Lock_CFG7 = "AccessProtection.Lock_CFG7";
        public const String Lock_CFG8 = "AccessProtection.Lock_CFG8";
        public const String Lock_CFG9 = "AccessProtection.Lock_CFG9";
        public const String Lock_CFG10 = "AccessProtection.Lock_CFG10";
        public const String Lock_CFG11 = "AccessProtection.Lock_CFG11";
        public const String Lock_CFG12 = "AccessProtection.Lock_CFG12";
        public const String Lock_CFG13 = "AccessProtection.Lock_CFG13";
        public const String Lock_CFG14 = "AccessProtection.Lock_CFG14";
        public const String Lock_CFG15 = "AccessProtection.Lock_CFG15";
        public const String Lock_CFG16 = "AccessProtection.Lock_CFG16";
        public const String Lock_CFG17 = "AccessProtection.Lock_CFG17";
        public const String Lock_CFG18 = "AccessProtection.Lock_CFG18";
        public const String Lock_CFG19 = "AccessProtection.Lock_CFG19";
        public const String Lock_CFG20 = "AccessProtection.Lock_CFG20";
        public const String Lock_CFG21 = "AccessProtection.Lock_CFG21";
        public const String Lock_CFG36 = "AccessProtection.Lock_CFG36";
        public const String Lock_CFG37 = "AccessProtection.Lock_CFG37";
        public const String Lock_CFG38 = "AccessProtection.Lock_CFG38";
        public const String Lock_CFG39 = "AccessProtection.Lock_CFG39";
        public const String Lock_CFG48 = "AccessProtection.Lock_CFG48";
        public const String Lock_CFG63 = "AccessProtection.Lock_CFG63";
        /// <summary>
        /// Each range key names a span of numbers in one string. Lock_CFG30_35 and Lock_CFG30_39
        /// are two distinct keys.
        /// </summary>
        public const String Lock_CFG22_29 = "AccessProtection.Lock_CFG22_29";
        public const String Lock_CFG30_35 = "AccessProtection.Lock_CFG30_35";
        public const String Lock_CFG30_39 = "AccessProtection.Lock_CFG30_39";
        public const String Lock_CFG40_49 = "AccessProtection.Lock_CFG40_49";
        public const String Lock_CFG50_59 = "AccessProtection.Lock_CFG50_59";
        public const String Lock_CFG60_62 = "AccessProtection.Lock_CFG60_62";
        public const String Lock_CFG64_86 = "AccessProtection.Lock_CFG64_86";
        /// <summary>
        /// This is not a lock key: it shares the prefix but names the crypto mode setting.
        /// </summary>
        public const String CryptoMode = "AccessProtection.CryptoMode";
    }
}
