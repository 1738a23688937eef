using System.IO;
using C1.PdfImport;
using Xunit;

// Data/Crypt: Data/hello.pdf encrypted by qpdf 11.3 (--allow-weak-crypto --encrypt user owner ...):
// rc4-40 (40: R2), rc4-128 (128 --use-aes=n: R3), aes-128 (128 --use-aes=y: R4 /AESV2),
// rc4-v4 (128 --use-aes=n --force-V4: R4 /V2), aes-meta (aes-128 with --cleartext-metadata: /EncryptMetadata false),
// empty-user (user password ""); r3-40 is written by a script (R3 with a 40-bit key, which qpdf can't write).
// Each gives "Hello World" in pdftotext with either password.
public class CryptTests
{
    static string Text(string name, string password)
    {
        using (var parser = new PdfParser(password))
        {
            parser.Parse(Path.Combine("Data", "Crypt", name));
            return parser.Pages[0].PageText;
        }
    }

    [Theory]
    [InlineData("rc4-40.pdf")]
    [InlineData("rc4-128.pdf")]
    [InlineData("aes-128.pdf")]
    [InlineData("rc4-v4.pdf")]
    public void OpensWithTheUserOrTheOwnerPassword(string name)
    {
        Assert.Equal("Hello World", Text(name, "user"));
        Assert.Equal("Hello World", Text(name, "owner"));
    }

    [Fact]
    public void AWrongPasswordThrows()
    {
        Assert.Throws<PdfPasswordException>(() => Text("aes-128.pdf", "wrong"));
        Assert.Throws<PdfPasswordException>(() => Text("rc4-40.pdf", null));
    }

    [Fact]
    public void AnEmptyUserPasswordOpensWithoutOne()
    {
        Assert.Equal("Hello World", Text("empty-user.pdf", null));
    }

    // Key derivation and password check: R >= 3 takes 50 more MD5 rounds and 20 RC4 passes over
    // the key's own length, whatever that length is; R4 with /EncryptMetadata false hashes 4 more bytes of 0xFF.
    [Theory]
    [InlineData("r3-40.pdf")]
    [InlineData("aes-meta.pdf")]
    public void KeyDerivationRules(string name)
    {
        Assert.Equal("Hello World", Text(name, "user"));
        Assert.Equal("Hello World", Text(name, "owner"));
    }
}
