/*
 * Runs a console game against the computer: players take matches from a pile of 21, and whoever
 * takes the last one loses. game prints the rules, picks at random who starts and calls one of two
 * turn loops that differ only in turn order. Each loop alternates a random computer pull and a
 * pull typed by the player, printing each pull and the count left. The loop stops with a winner
 * message as soon as a pull would empty the pile.
 */
using System;

namespace ConsoleApp18
{
    class Program
    {
        public static void rules()
        {
            Console.WriteLine("There are 21 matches\nIn one turn you can pull no more then 4 matches\nThe one who pulls last one looses the game.");
        }

        /// <summary>
        /// The computer moves first in each round. The loop ends only through a break, because a
        /// pull that would bring the pile to zero or below ends the game before the subtraction.
        /// </summary>
        public static void PlPullsSecond(int matches = 21, int player = 0)
        {

            while (matches != 0)
            {
                int CpuPull;
                Random rnd = new Random();


                // Random.Next excludes its upper bound, so the computer takes 1 to 3 here. Below 4
                // the bound is the pile itself: with 3 left it takes 1 or 2, and with 2 left it
                // takes 1. With 1 left, Next(1, 1) returns 1, the only case where it takes the
                // last match.
                if (matches >= 4)
                {
                    CpuPull = rnd.Next(1, 4);
                }
                else
                {
                    CpuPull = rnd.Next(1, matches);
                }

                switch (CpuPull)
                {
                    case 1:
                        Console.WriteLine($"Computer pulled {CpuPull} match");
                        break;
                    default:
                        Console.WriteLine($"Computer pulled {CpuPull} matches");
                        break;
                }

                // Taking the last match, or more than remain, loses, so the other side is
                // announced as winner.
                if (matches - CpuPull <= 0)
                {
                    Console.WriteLine("Player wins");
                    break;
                }

                matches = matches - CpuPull;

                Console.WriteLine($"{ matches} remaining");


                do
                {
                    // Text that is not a whole number reads as 0, so it is refused like any pull
                    // outside 1 to 4; the end of input throws instead of asking again forever.
                    int.TryParse(Console.ReadLine() ?? throw new EndOfStreamException(), out player);

                    if (player < 1 || player > 4)
                    {
                        Console.WriteLine("You can pull no more than 4 matches per turn\nTry again");
                    }
                } while (player < 1 || player > 4);

                switch (player)
                {
                    case 1:
                        Console.WriteLine($"Player pulled {player} match");
                        break;
                    default:
                        Console.WriteLine($"Player pulled {player} matches");
                        break;
                }

                // The player may ask for up to 4 even when fewer remain, and any pull that empties
                // the pile counts as their loss.
                if (matches - player <= 0)
                {
                    Console.WriteLine("Computer wins");
                    break;
                }

                matches = matches - player;

                Console.WriteLine($"{ matches} remaining");

            }
        }

        /// <summary>
        /// Same rules as PlPullsSecond, with the player's turn first in each round.
        /// </summary>
        public static void PlPullsFirst(int matches = 21, int player = 0)
        {
           
            while (matches != 0)
            {
                int CpuPull;
                Random rnd = new Random();


                do
                {
                    // Same input check as in PlPullsSecond, repeated until a pull from 1 to 4 is
                    // given.
                    int.TryParse(Console.ReadLine() ?? throw new EndOfStreamException(), out player);

                    if (player < 1 || player > 4)
                    {
                        Console.WriteLine("You can pull no more than 4 matches per turn\nTry again");
                    }
                } while (player < 1 || player > 4);

                switch (player)
                {
                    case 1:
                        Console.WriteLine($"Player pulled {player} match");
                        break;
                    default:
                        Console.WriteLine($"Player pulled {player} matches");
                        break;
                }

                if (matches - player <= 0)
                {
                    Console.WriteLine("Computer wins");
                    break;
                }

                matches = matches - player;

                Console.WriteLine($"{ matches} remaining");


                if (matches >= 4)
                {
                    CpuPull = rnd.Next(1, 4);
                }
                else
                {
                    CpuPull = rnd.Next(1, matches);
                }

                switch (CpuPull)
                {
                    case 1:
                        Console.WriteLine($"Computer pulled {CpuPull} match");
                        break;
                    default:
                        Console.WriteLine($"Computer pulled {CpuPull} matches");
                        break;
                }

                if (matches - CpuPull <= 0)
                {
                    Console.WriteLine("Player wins");
                    break;
                }

                matches = matches - CpuPull;

                Console.WriteLine($"{ matches} remaining");

            }
        }

        public static void game()
        {
            Random rnd = new Random();

            // Next(1, 4) gives 1, 2 or 3, so the player starts on two of the three values. The
            // else-if condition always holds when it is reached.
            int plReady = rnd.Next(1, 4);

            rules();

            if (plReady <= 2)
            {
                Console.WriteLine("You pull first");
                PlPullsFirst();
            }
            else if (plReady > 2)
            {
                Console.WriteLine("Computer pulls first");
                PlPullsSecond();
            }

            return;
        }

        static void Main(string[] args)
        {
            game();
            // Waits for a key so the final result stays on screen.
            Console.ReadKey();
        }
    }
}
