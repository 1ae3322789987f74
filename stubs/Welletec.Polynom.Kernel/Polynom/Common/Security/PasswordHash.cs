// Stand-in for the catalogue engine: the salted hash a user's password is kept as. Not the real engine.
using System.Security.Cryptography;
using System.Text;

namespace Welletec.Polynom.Common.Security
{
    /// <summary>
    /// The salted hash of a password (PBKDF2 with SHA-256). The password itself is not kept.
    /// </summary>
    public class PasswordHash
    {
        private const int SaltSize = 16;

        private const int HashSize = 32;

        private const int DefaultIterationsCount = 100000;

        private readonly byte[] _salt;

        private readonly int _iterationsCount;

        /// <summary>
        /// Hashes the password with a new random salt.
        /// </summary>
        public PasswordHash(string password)
            : this(RandomNumberGenerator.GetBytes(SaltSize), PasswordHashAlgorithmType.Pbkdf2Sha256, DefaultIterationsCount)
        {
            Hash = Compute(password);
        }

        /// <summary>
        /// A hash made elsewhere with the salt, algorithm and iterations given; <see cref="Hash"/> is set by the caller.
        /// </summary>
        public PasswordHash(byte[] salt, PasswordHashAlgorithmType algorithm, int iterationsCount)
        {
            _salt = salt;
            _iterationsCount = iterationsCount;
            HashAlgorithmTypeCode = algorithm;
        }

        public byte[] Hash { get; set; }

        public byte[] Salt => _salt;

        public int IterationsCount => _iterationsCount;

        public PasswordHashAlgorithmType HashAlgorithmTypeCode { get; }

        /// <summary>
        /// Whether <paramref name="password"/> hashes, with this salt and these iterations, to <see cref="Hash"/>.
        /// </summary>
        public bool Matches(string password)
        {
            return Hash != null && CryptographicOperations.FixedTimeEquals(Compute(password ?? string.Empty), Hash);
        }

        private byte[] Compute(string password)
        {
            return Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), _salt, _iterationsCount, HashAlgorithmName.SHA256, HashSize);
        }
    }
}
