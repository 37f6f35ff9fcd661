/*
 * Fixes the behaviour of the project-manager helpers. It covers how SearchHelper.MatchedTopic
 * picks an entry and how tree node constructors trim their text and map arguments onto properties.
 * It also covers which field TopicInfo equality and hashing depend on.
 */
using System.Collections.Generic;
using MQNET.Helpers;
using ProjectManager.Controls;
using ProjectManager.Projects.JS;
using Xunit;

namespace Tests
{
    public class ProjectManagerTests
    {
        [Fact]
        public void MatchedTopicFindsEntryByNameBeforeFirstSemicolon()
        {
            // "valve" has no semicolon, so the whole entry is its name. Two entries start with
            // "tank", and the first one wins. "plant/pump" appears only after a semicolon, so
            // searching for it returns -1.
            List<string> entries = new List<string> { "pump;plant/pump;x", "valve", "tank;plant/tank", "tank;other" };

            Assert.Equal(0, SearchHelper.MatchedTopic(entries, "pump"));
            Assert.Equal(1, SearchHelper.MatchedTopic(entries, "valve"));
            Assert.Equal(2, SearchHelper.MatchedTopic(entries, "tank"));
            Assert.Equal(-1, SearchHelper.MatchedTopic(entries, "plant/pump"));
        }

        [Fact]
        public void TreeNodesKeepTrimmedTextAndTheirArgumentsInPlace()
        {
            ChannelNode channel = new ChannelNode(" ch1 ", "t/1", "AI", "d1", "P7", "I9", "d2", "d3", "d4");
            Assert.Equal("ch1", channel.Text);
            Assert.Equal("P7", channel.PlantNo);
            Assert.Equal("I9", channel.ItemNo);
            Assert.Equal("d2", channel.Description2);
            Assert.Equal("d3", channel.Description3);
            Assert.Equal("d4", channel.Description4);
            // Condition is tied to Description2: reading it returns Description2, and setting it
            // writes Description2.
            Assert.Equal("d2", channel.Condition);
            channel.Condition = "> 5";
            Assert.Equal("> 5", channel.Description2);

            // Only a trailing space is present here, and it is trimmed as well.
            ConditionNode condition = new ConditionNode("c1 ", "t/1", ">", "5", "AI", "d");
            Assert.Equal("c1", condition.Text);
            Assert.Equal(">", condition.Operator);
            Assert.Equal("5", condition.Value);
            Assert.Equal("AI", condition.IOType);
            Assert.Equal("d", condition.Description);

            Assert.True(channel.IsLeaf);
            Assert.True(condition.IsLeaf);
            // TopicNode also has a three-argument constructor, and it too trims its text.
            Assert.True(new TopicNode(" t ", "t/1", "d").IsLeaf);
            Assert.Equal("db", new DBProjectNode(" db ").Text);
        }

        [Fact]
        public void TopicInfoEqualityFollowsTopicOnly()
        {
            TopicInfo first = new TopicInfo("plant/pump", "AI", "pump");
            TopicInfo same = new TopicInfo("plant/pump", "DO", "other");

            Assert.True(first.Equals(same));
            Assert.False(first.Equals(new TopicInfo("plant/tank", "AI", "pump")));
            // A plain string never equals a TopicInfo, even when it matches the topic.
            Assert.False(first.Equals("plant/pump"));
            // Two equal objects leave a single set element, which shows they also hash alike.
            Assert.Single(new HashSet<TopicInfo> { first, same });
        }
    }
}
