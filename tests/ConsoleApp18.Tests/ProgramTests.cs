using Xunit;

namespace ConsoleApp18.Tests
{
    // Console is global, so every test that redirects it stays in this one class.
    public class ProgramTests
    {
        /// <summary>
        /// Twenty-one pulls of one match each are enough input to finish any game from 21, whoever
        /// starts.
        /// </summary>
        static readonly string Ones = string.Concat(Enumerable.Repeat("1\n", 21));

        static string[] Play(Action run, string input)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            run();
            // Dropping empty entries removes the blank piece after the final newline, so [^1] is
            // the last printed line.
            return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void GameShowsRulesAndWhoPullsFirstThenPlaysToAWinner()
        {
            var lines = Play(Program.game, Ones);

            Assert.Equal(new[] { "There are 21 matches", "In one turn you can pull no more then 4 matches", "The one who pulls last one looses the game." }, lines[..3]);
            // Either side may start, so only the form of this line is checked.
            Assert.Contains(lines[3], new[] { "You pull first", "Computer pulls first" });
            Assert.Contains(lines[^1], new[] { "Player wins", "Computer wins" });
        }

        [Fact]
        public void PlayerFirstLosesOnlyByPullingTheLastMatch()
        {
            Assert.Equal("Player wins", Play(() => Program.PlPullsFirst(2), "1\n")[^1]);
            Assert.Equal("Computer wins", Play(() => Program.PlPullsFirst(1), "1\n")[^1]);
        }

        [Fact]
        public void ComputerFirstLosesOnlyByPullingTheLastMatch()
        {
            // With one match left the computer must take it and lose, so no input is read.
            Assert.Equal("Player wins", Play(() => Program.PlPullsSecond(1), "")[^1]);
            Assert.Equal("Computer wins", Play(() => Program.PlPullsSecond(2), "1\n")[^1]);
        }

        [Fact]
        public void PullOutsideOneToFourIsRefusedAndAskedAgain()
        {
            // Too big, zero, negative, non-numeric and empty input are each refused before the
            // valid 1.
            const string refused = "5\n0\n-1\nx\n\n1\n";
            var refusal = new[] { "You can pull no more than 4 matches per turn", "Try again" };
            var expected = Enumerable.Repeat(refusal, 5).SelectMany(pair => pair).Append("Player pulled 1 match");

            Assert.Equal(expected, Play(() => Program.PlPullsFirst(2), refused)[..11]);
            Assert.Equal(expected, Play(() => Program.PlPullsSecond(), refused + Ones)[2..13]);
        }

        [Fact]
        public void ComputerPullsOneToThreeAndTheCountFollowsEachPull()
        {
            // pull carries the latest pull forward to the "remaining" line that follows it.
            int count = 21, pull = 0;
            foreach (var words in Play(() => Program.PlPullsSecond(), Ones).Select(line => line.Split(' ')))
            {
                if (words[1] == "pulled")
                {
                    pull = int.Parse(words[2]);
                    if (words[0] == "Computer")
                    {
                        Assert.InRange(pull, 1, 3);
                    }
                }
                else if (words[1] == "remaining")
                {
                    count -= pull;
                    Assert.Equal(count, int.Parse(words[0]));
                }
            }
        }
    }
}
