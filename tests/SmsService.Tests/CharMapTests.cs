/*
 * Checks the GSM character mapping: which characters count as having no code, how many septets a
 * text takes, and how text becomes codes and back.
 */
using SmsService.Utils;
using Xunit;

namespace SmsService.Tests
{
    public class CharMapTests
    {
        [Fact]
        public void KeyFilterRejectsOnlyCharactersWithoutGsmCode()
        {
            Assert.False(CharMap.IsSpecialChar('é'));
            Assert.False(CharMap.IsSpecialChar('€'));
            Assert.False(CharMap.IsSpecialChar('@'));
            // 'ã' is in neither the basic table nor the extension, so it is special even though
            // GetArray can still send it as 'a'.
            Assert.True(CharMap.IsSpecialChar('ã'));
            Assert.True(CharMap.IsSpecialChar('`'));
        }

        [Fact]
        public void CounterCountsExtensionCharactersAsTwoSeptets()
        {
            Assert.Equal(0, CharMap.GetCharCount(""));
            // "Olá " takes one septet per character (4), and '€' takes two as an extension
            // character, giving 6.
            Assert.Equal(6, CharMap.GetCharCount("Olá €"));
            Assert.Equal(160, CharMap.GetCharCount(new string('a', 158) + "{"));
        }

        [Fact]
        public void GsmCodesUseEscapeForExtensionAndPlainLettersForTheRest()
        {
            var codes = CharMap.GetArray("@é{ã");
            // @ is code 0, é is code 5, '{' is escape plus 0x28, and 'ã' has no code, so StrChar
            // reduces it to 'a' at 0x61; decoding therefore gives back "@é{a" with the accent
            // lost.
            Assert.Equal(new byte[] { 0x00, 0x05, 0x1B, 0x28, 0x61 }, codes);
            Assert.Equal("@é{a", CharMap.GetString(codes));
            Assert.Equal("acao E", CharMap.StrChar("ação É"));
        }
    }
}
