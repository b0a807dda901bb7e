// The start: it builds the scene and answers its commands.
using System.IO;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void AnswersFramesScreenAndQuit()
        {
            Play play = new Play();
            StringWriter output = new StringWriter();
            new Commands(output).Run(new StringReader("frames 10\nscreen\nquit\nframes 5\n"));
            Assert.Equal(10, Time.frameCount);
            Assert.DoesNotContain("unknown command", output.ToString());
        }
    }
}
