/*
 * Builds a JSON Web Key Set from the RSA public key in a PEM certificate file. GenerateJWKS reads
 * the file, parses it with BouncyCastle, and base64url-encodes the modulus and exponent into a
 * single key entry under "keys". It returns the JSON as indented text. Any failure is returned as
 * a string starting "Error generating JWKS:" rather than thrown, so callers must check the text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace SecondOpinion.bStrap2.epic
{
    using Org.BouncyCastle.X509;
    using Org.BouncyCastle.OpenSsl;
    using Org.BouncyCastle.Crypto.Parameters;
    using Newtonsoft.Json;

    using System;
    using System.Collections.Generic;

    public static class JWKSGenerator
    {
        public static string GenerateJWKS(string certificateFilePath, string kid, string use = "sig", string alg = "RS256")
        {
            try
            {
                // Load the certificate
                string certificatePem = File.ReadAllText(certificateFilePath);
                // The using directives inside the namespace take precedence, so X509Certificate
                // here is the BouncyCastle type, not the System one.
                X509Certificate certificate = ParseCertificate(certificatePem);

                // Extract the RSA public key parameters
                RsaKeyParameters rsaKeyParameters = certificate.GetPublicKey() as RsaKeyParameters;
                if (rsaKeyParameters == null)
                {
                    throw new InvalidOperationException("The provided certificate does not contain an RSA public key.");
                }

                // Convert RSA parameters to JWK format
                string n = Base64UrlEncode(rsaKeyParameters.Modulus.ToByteArrayUnsigned());
                // ToByteArrayUnsigned drops any leading sign byte; the common exponent 65537 is
                // the bytes 01 00 01 and encodes as "AQAB".
                string e = Base64UrlEncode(rsaKeyParameters.Exponent.ToByteArrayUnsigned());

                // Create the JWK dictionary
                var jwk = new Dictionary<string, string>
                {
                    { "kty", "RSA" },
                    { "use", use },
                    { "alg", alg },
                    { "kid", kid },
                    { "n", n },
                    { "e", e }
                };

                // Create the JWKS structure
                var jwks = new Dictionary<string, object>
                {
                    { "keys", new[] { jwk } }
                };

                // Serialize JWKS to JSON
                return JsonConvert.SerializeObject(jwks, Formatting.Indented);
            }
            catch (Exception ex)
            {
                return "Error generating JWKS: " + ex.Message;
            }
        }

        /// <summary>
        /// If the first PEM object is not a certificate, the cast throws, and GenerateJWKS returns
        /// that as its error text.
        /// </summary>
        private static X509Certificate ParseCertificate(string certificatePem)
        {
            var reader = new PemReader(new StringReader(certificatePem));
            return (X509Certificate)reader.ReadObject();
        }

        /// <summary>
        /// Strips base64 padding and swaps the two URL-unsafe characters, e.g. "ab+/==" becomes
        /// "ab-_".
        /// </summary>
        private static string Base64UrlEncode(byte[] input)
        {
            return Convert.ToBase64String(input)
                         .TrimEnd('=')
                         .Replace('+', '-')
                         .Replace('/', '_');
        }
    }
}
