/*
 * Checks that the channel dictionary has one entry per Channel_Type value. Codes 0 to 3 must map
 * to non-empty labels equal to ChannelStr, codes 0 and 1 must differ, and an unknown code gives an
 * empty string.
 */
using System;
using BrabeNix.Bll;
using BrabeNix.Enumerations;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>频道列表（job 44）</summary>
    public class ChannelTests
    {
        [Fact]
        public void ChannelBind_GivesEveryChannelItsLabel()
        {
            var dic = Channel.ChannelBind();
            Assert.Equal(Enum.GetValues(typeof(Channel_Enum.Channel_Type)).Length, dic.Count);
            // The loop assumes codes 0 to 3 are all keys of the dictionary; a missing key would
            // throw on dic[i].
            for (int i = 0; i <= 3; i++)
            {
                Assert.False(string.IsNullOrEmpty(Channel.ChannelStr(i)));
                Assert.Equal(Channel.ChannelStr(i), dic[i]);
            }
            Assert.NotEqual(Channel.ChannelStr(0), Channel.ChannelStr(1));
            Assert.Equal("", Channel.ChannelStr(99));
        }
    }
}
