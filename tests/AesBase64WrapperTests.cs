/*
 * Xunit tests check that AesBase64Wrapper encryption differs per call, yields Base64 without the
 * plaintext, round-trips varied text, and rejects non-Base64 input.
 */
using System;
using Xunit;
using delme;

public class AesBase64WrapperTests
{
    [Fact]
    public void EncryptGivesNewBase64EachCall()
    {
        String first = AesBase64Wrapper.encrypt("secret text");
        String second = AesBase64Wrapper.encrypt("secret text");
        // Two encryptions of the same text must differ.
        Assert.NotEqual(first, second);
        foreach (String s in new[] { first, second })
        {
            // Throws FormatException if the result is not valid Base64, failing the test.
            Convert.FromBase64String(s);
            Assert.DoesNotContain("secret text", s);
        }
    }

    [Theory]
    [InlineData("")]
    [InlineData("hello world")]
    [InlineData("grüße, 日本語")]
    public void DecryptGivesBackWhatEncryptMade(String text)
    {
        Assert.Equal(text, AesBase64Wrapper.decrypt(AesBase64Wrapper.encrypt(text)));
    }

    [Fact]
    public void DecryptOfForeignTextThrows()
    {
        Assert.Throws<FormatException>(() => AesBase64Wrapper.decrypt("not base64!"));
    }
}
