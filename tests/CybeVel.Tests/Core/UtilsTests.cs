/*
 * Covers the standalone helpers: passphrase encryption and hashing in Cryptography, encrypting,
 * naming and moving files in FileExt, string extensions, and mathstuff.LinearSolve. Each test
 * instance gets its own temporary folder, created in the constructor and deleted with all its
 * contents in Dispose, so file tests never see each other's files.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using CommonSBX.Utils;
using CybeVel.CommonExt.Utils;
using Xunit;

namespace CybeVel.Tests.Core
{
    // Cryptography, FileExt, StrExtention, mathstuff.
    public class UtilsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cybevel-core-" + Guid.NewGuid().ToString("N"));

        public UtilsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void EncryptsDecryptsAndHashes()
        {
            // Decrypting with a second instance built from the same passphrase shows that the key
            // depends on the passphrase alone, not on the instance.
            var crypt = new Cryptography("pass phrase 1");
            byte[] cipher = crypt.Encrypt("Hello, CybeVel");

            Assert.Equal("Hello, CybeVel", new Cryptography("pass phrase 1").Decrypt(cipher));
            // Empty text must round-trip to an empty string, not to null.
            Assert.Equal("", crypt.Decrypt(crypt.Encrypt("")));
            // Both the Base64 and the hex encodings must give back the exact cipher bytes.
            Assert.Equal(cipher, crypt.Base64ToBytes(crypt.BytesToBase64(cipher)));
            Assert.Equal(cipher, crypt.HexStringToBytes(crypt.BytesToHexString(cipher)));
            // SHA-256 of the UTF-16LE text "abc".
            Assert.Equal("13e228567e8249fce53337f25d7970de3bd68ab2653424c7b8f9fd05e33caedf", crypt.BytesToHexString(crypt.CreateSHA256Hash("abc")));
            Assert.Equal(64, crypt.CreateSHA512Hash("abc").Length);

            // A different passphrase fails with CryptographicException instead of returning wrong
            // text.
            Assert.Throws<CryptographicException>(() => new Cryptography("pass phrase 2").Decrypt(cipher));
        }

        [Fact]
        public void EncryptsATextFileInPlaceAndEncodesFileNames()
        {
            string file = Path.Combine(_dir, "secret.txt");
            File.WriteAllText(file, "line 1\nline 2");

            // The method takes the file name and the folder separately and rewrites the file in
            // place, so the plain text must no longer appear in it.
            Assert.True(FileExt.EncryptTextFileContent("secret.txt", _dir));
            Assert.DoesNotContain("line 1", File.ReadAllText(file));
            Assert.Equal("line 1\nline 2", FileExt.DecryptTextFileContent(file));

            // MD5 of the UTF-16LE name, as hex, with the default extension.
            Assert.Equal("388ab074cdbe621dbbf98d0cb8f43818.stbx", FileExt.EncodedFileName("report.xlsx"));
            // A missing file throws rather than returning false.
            Assert.Throws<FileNotFoundException>(() => FileExt.EncryptTextFileContent("missing.txt", _dir));
        }

        [Fact]
        public void MoveRenameWithDateSuffixKeepsTheExtension()
        {
            string file = Path.Combine(_dir, "report.txt");
            File.WriteAllText(file, "x");
            string target = Path.Combine(_dir, "archive");
            Directory.CreateDirectory(target);

            Assert.True(FileExt.MoveRename(file, target, FileExt.Addfilesuffix.Date));

            Assert.False(File.Exists(file));
            string moved = Path.GetFileName(Directory.GetFiles(target)[0]);
            // Expected form: original name, hyphen, eight-digit date, underscore, six-digit time,
            // then the original extension.
            Assert.Matches(new Regex(@"^report-\d{8}_\d{6}\.txt$"), moved);
        }

        [Fact]
        public void StringHelpers()
        {
            Assert.True("1".TrueFalse());
            Assert.False("0".TrueFalse());
            // As the expected value shows, slashes and backslashes become underscores, angle
            // brackets are dropped, and a double quote becomes a single quote.
            Assert.Equal("a_b_cd'e", "a/b\\c<d>\"e".AsFolderName());
            Assert.Equal("abc", "abcdef".Truncate(3));
            Assert.Equal("ab", "ab".Truncate(5));
            // Truncate returns null for a null string but throws for a negative length; a shorter
            // string comes back whole.
            Assert.Null(((string)null).Truncate(2));
            Assert.Throws<ArgumentOutOfRangeException>(() => "ab".Truncate(-1));
            Assert.Equal(".xlsx", "dir/book.xlsx".FileExt());
            Assert.True("Hello World".CaseInsensitiveContains("wORLD"));
            // Only text wrapped in the ^# and #^ markers counts as a formula; the bare expression
            // does not.
            Assert.True("^#A1+B1#^".IsFormula());
            Assert.False("A1+B1".IsFormula());
        }

        [Fact]
        public void LinearSolveRuns()
        {
            // LinearSolve takes no input, so its solution is fixed; rounding to nine places
            // absorbs floating-point error.
            Assert.Equal(new[] { 1.0, -2.0, -2.0 }, mathstuff.LinearSolve().Select(v => Math.Round(v, 9)));
        }
    }
}
