/*
 * Builds an RS256-signed JSON Web Token from a client ID, key ID and token endpoint.
 * GenerateSignedJWT reads a PEM private key from disk and turns it into an
 * RSACryptoServiceProvider through DecodeRSAPrivateKey. It serializes the header and claims with
 * Json.NET, base64url-encodes each part, signs the "header.payload" text with SignWithRSA and
 * appends the encoded signature. Each call reads the key file again and creates a fresh jti.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace SecondOpinion.bStrap2.epic
{
    public static class JwtGenerator
    {
        // Decodes a PEM-encoded RSA private key pair
        private static RSACryptoServiceProvider DecodeRSAPrivateKey(string privateKey)
        {
            using (var stringReader = new StringReader(privateKey))
            {
                var pemReader = new PemReader(stringReader);
                // The PEM must parse to a key pair; any other object makes the as-cast yield null,
                // and the next line then throws.
                var keyPair = pemReader.ReadObject() as AsymmetricCipherKeyPair;

                // The BouncyCastle CRT private parameters are converted to .NET RSAParameters so
                // the built-in provider can sign with them.
                var rsaParameters = DotNetUtilities.ToRSAParameters(keyPair.Private as Org.BouncyCastle.Crypto.Parameters.RsaPrivateCrtKeyParameters);

                var rsa = new RSACryptoServiceProvider();
                rsa.ImportParameters(rsaParameters);
                return rsa;
            }
        }

        // Generates a signed JWT using an RSA private key
        public static string GenerateSignedJWT(string clientId, string kid, string privateKeyPath, string tokenEndpoint)
        {
            // Read RSA private key
            string privateKeyText = File.ReadAllText(privateKeyPath);
            var rsa = DecodeRSAPrivateKey(privateKeyText);

            // JWT Header
            var header = new Dictionary<string, string>
            {
                { "alg", "RS256" },
                { "typ", "JWT" },
                { "kid", kid } // Key ID from Epic’s JWKS
            };

            // JWT Payload
            string uniqueJti = Guid.NewGuid().ToString("N");
            // Times are whole Unix seconds: with iat = 1,700,000,000, exp is 1,700,000,300, a
            // five-minute lifetime. Each value reads UtcNow separately.
            var payload = new Dictionary<string, object>
            {
                { "iss", clientId },
                { "sub", clientId },
                { "aud", tokenEndpoint },
                { "exp", (int)(DateTime.UtcNow.AddMinutes(5) - new DateTime(1970, 1, 1)).TotalSeconds },
                { "iat", (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds },
                { "jti", uniqueJti } // Unique identifier for the token
            };

            // Encode Header & Payload
            string encodedHeader = Base64UrlEncode(JsonConvert.SerializeObject(header));
            string encodedPayload = Base64UrlEncode(JsonConvert.SerializeObject(payload));
            // The signature covers exactly this dot-joined text, so the encoded header and payload
            // must not change after this point.
            string unsignedToken = $"{encodedHeader}.{encodedPayload}";

            // Sign the token using RSA
            var signatureBytes = SignWithRSA(unsignedToken, rsa);
            string signature = Base64UrlEncode(signatureBytes);

            // Return Signed JWT
            return $"{encodedHeader}.{encodedPayload}.{signature}";
        }

        // Signs a string using RSA SHA256
        private static byte[] SignWithRSA(string input, RSACryptoServiceProvider rsa)
        {
            var inputBytes = Encoding.UTF8.GetBytes(input);
            // SignData with "SHA256" hashes the bytes and applies PKCS#1 v1.5 padding, which
            // matches the RS256 value in the header.
            return rsa.SignData(inputBytes, "SHA256");
        }

        // Encodes data in Base64url format
        private static string Base64UrlEncode(string input)
        {
            return Base64UrlEncode(Encoding.UTF8.GetBytes(input));
        }

        private static string Base64UrlEncode(byte[] input)
        {
            // Turns standard base64 into the URL-safe form that JWTs use, for example "ab+/cw=="
            // becomes "ab-_cw".
            return Convert.ToBase64String(input)
                .TrimEnd('=')
                .Replace('+', '-')
                .Replace('/', '_');
        }
    }

}
