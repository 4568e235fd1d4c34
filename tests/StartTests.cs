/*
 * Loading the first registered scene runs the lock's page check at once. With the empty addresses
 * that Play sets, the first step ends on the notice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void StartLandsOnTheOutOfDateNoticeBehindTheSiteLock()
	{
		Engine.Load(0);
		Assert.Contains("ExternalEval: if(parent && parent.document == undefined)", output.ToString());
		Engine.Step();
		Assert.Equal("Hacked", Application.loadedLevelName);
		Assert.Contains(Engine.Show(), s => s.StartsWith("Label \"VERY IMPORTANT!!!!\""));
	}
}
