/*
 * Handles RSA keys and signatures with BouncyCastle. GenerateKeys creates a 1024-bit key pair held
 * in m_Keys, and the PrivateKey and PublicKey properties export it as PEM text, so GenerateKeys
 * must run first. The signing methods parse such PEM back and sign or check UTF-8 text with
 * SHA1withRSA, carrying signatures as Base64.
 */
using System;
using System.IO;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Crypto.Signers;

namespace TelreTia.Common.Cryptography
{
    public class RSACrypto
    {
        /// <summary>
        /// Null until GenerateKeys runs, so reading either key property before then throws
        /// NullReferenceException.
        /// </summary>
        private AsymmetricCipherKeyPair m_Keys;

        public void GenerateKeys()
        {
            RsaKeyPairGenerator kpgen = new RsaKeyPairGenerator();
            kpgen.Init( new KeyGenerationParameters( new SecureRandom(), 1024 ) );
            m_Keys = kpgen.GenerateKeyPair();
        }


        public string PrivateKey
        {
            get
            {
                AsymmetricKeyParameter k = m_Keys.Private;
                TextWriter textWriter = new StringWriter();
                PemWriter pemWriter = new PemWriter( textWriter );
                pemWriter.WriteObject( m_Keys.Private );
                // Flushes so the complete PEM block is in the StringWriter before it is read out.
                pemWriter.Writer.Flush();
                return textWriter.ToString();
            }
        }

        public string PublicKey
        {
            get
            {
                AsymmetricKeyParameter k = m_Keys.Public;
                TextWriter textWriter = new StringWriter();
                PemWriter pemWriter = new PemWriter( textWriter );
                pemWriter.WriteObject( m_Keys.Public );
                pemWriter.Writer.Flush();
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// PEM written by PrivateKey reads back as a whole key pair, which this cast expects; PEM
        /// that holds anything else makes the cast throw InvalidCastException.
        /// </summary>
        public string GetSignature( string data, string privateKey )
        {
            AsymmetricCipherKeyPair KeyPair = null;
            using ( StringReader sReader = new StringReader( privateKey ) )
            {
                KeyPair = (AsymmetricCipherKeyPair) new PemReader( sReader ).ReadObject();
            }

            RsaKeyParameters Key = KeyPair.Private as RsaKeyParameters;
            ISigner signer = SignerUtilities.GetSigner( "SHA1withRSA" );

            // True selects signing with the private half.
            signer.Init( true, Key );

            byte[] PlainData = System.Text.Encoding.UTF8.GetBytes( data ); //this could be any data you want to verify

            signer.BlockUpdate( PlainData, 0, PlainData.Length );

            byte[] Signature = signer.GenerateSignature();

            string base64Signature = System.Convert.ToBase64String( Signature );

            return base64Signature;
        }

        private bool VerifySignature( string data, string expectedSignature, string publicKey )
        {
            object KeyObject = null;
            using ( StringReader sReader = new StringReader( publicKey ) )
            {
                KeyObject = new PemReader( sReader ).ReadObject();
            }

            AsymmetricCipherKeyPair KeyPair = KeyObject as AsymmetricCipherKeyPair;
            // Accepts either a key-pair PEM, taking its public half, or a bare public-key PEM such
            // as PublicKey writes.
            RsaKeyParameters Key = ( KeyPair != null ? KeyPair.Public : KeyObject ) as RsaKeyParameters;
            ISigner signer = SignerUtilities.GetSigner( "SHA1withRSA" );

            signer.Init( false, Key );


            byte[] Signature = System.Convert.FromBase64String( expectedSignature );
            byte[] PlainData = System.Text.Encoding.UTF8.GetBytes( data ); //this could be any data you want to verify

            signer.BlockUpdate( PlainData, 0, PlainData.Length );

            // Returns false when the signature does not match the data under this key; a malformed
            // Base64 signature instead throws FormatException when decoded above.
            bool valid = signer.VerifySignature( Signature );

            return valid;
        }
    }
}
