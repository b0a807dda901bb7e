using UnityEngine;
using System.Collections;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Plays the four-tile fish power as a timed sequence of effects, then bumps the output count
    /// of collectable cubes that border the matched line. It expects fpx1..fpx4 and fpy1..fpy4 to
    /// hold four tiles in one straight row or column, set before the coroutine starts.
    /// </summary>
    private IEnumerator InvokeFishPower4AtCo()
    {
        // The coordinates are copied into locals before the first yield. The fields can be
        // rewritten by another trigger while this coroutine waits, but the iterator keeps its own
        // copies, so each run works on the tiles it started with.
        int x1 = fpx1;
        int x2 = fpx2;
        int x3 = fpx3;
        int x4 = fpx4;
        int x5 = fpx5;

        int y1 = fpy1;
        int y2 = fpy2;
        int y3 = fpy3;
        int y4 = fpy4;
        int y5 = fpy5;

        // This is raised for the whole run and lowered only at the very end. Code that reads it
        // sees a power display in progress for as long as any stage is still spawning. If the
        // coroutine is stopped or its object destroyed before the last line, the count stays
        // raised.
        this.fishPowerDisplayCount++;

        // The first stage spawns one effect on each of the four matched tiles. Every later effect
        // is centred on the first tile only.
        GameObject fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
        // The parent is assigned before localPosition. GetCubePosition values are then taken
        // relative to the power panel rather than to world space.
        fishPowerObj.transform.parent = _powerPanel.transform;
        fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);

        fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
        fishPowerObj.transform.parent = _powerPanel.transform;
        fishPowerObj.transform.localPosition = GetCubePosition(x2, y2);

        fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
        fishPowerObj.transform.parent = _powerPanel.transform;
        fishPowerObj.transform.localPosition = GetCubePosition(x3, y3);

        fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
        fishPowerObj.transform.parent = _powerPanel.transform;
        fishPowerObj.transform.localPosition = GetCubePosition(x4, y4);

        // Each yield spaces the stages over separate frames, so the layers appear one after
        // another rather than all at once.
        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_2);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_2);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);

		// Bubble and line effects are given a target instead of a localPosition. Their own scripts
		// move them toward the first tile, so where they start is left to those scripts. There are
		// three waves of five of each, spaced 0.08 seconds apart.
		for (int i = 0; i < 5; i++) {
			fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_2_2);
			fishPowerObj.transform.parent = _powerPanel.transform;
            FishPower_4_2_2 bubbleScript = fishPowerObj.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
            bubbleScript.SetTarget(GetCubePosition(x1, y1));
		}

		for (int i = 0; i < 5; i++) {
			fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_2_1);
			fishPowerObj.transform.parent = _powerPanel.transform;
            FishPower_4_2_1 lineScript = fishPowerObj.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
            lineScript.SetTarget(GetCubePosition(x1, y1));
		}

		yield return new WaitForSeconds(0.08f);

		for (int i = 0; i < 5; i++) {
			fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_2_2);
			fishPowerObj.transform.parent = _powerPanel.transform;
			FishPower_4_2_2 bubbleScript = fishPowerObj.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
			bubbleScript.SetTarget(GetCubePosition(x1, y1));
		}

		for (int i = 0; i < 5; i++) {
			fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_2_1);
			fishPowerObj.transform.parent = _powerPanel.transform;
			FishPower_4_2_1 lineScript = fishPowerObj.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
			lineScript.SetTarget(GetCubePosition(x1, y1));
		}

		yield return new WaitForSeconds(0.08f);

		for (int i = 0; i < 5; i++) {
			fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_2_2);
			fishPowerObj.transform.parent = _powerPanel.transform;
			FishPower_4_2_2 bubbleScript = fishPowerObj.GetComponent(typeof(FishPower_4_2_2)) as FishPower_4_2_2;
			bubbleScript.SetTarget(GetCubePosition(x1, y1));
		}

		for (int i = 0; i < 5; i++) {
			fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_2_1);
			fishPowerObj.transform.parent = _powerPanel.transform;
			FishPower_4_2_1 lineScript = fishPowerObj.GetComponent(typeof(FishPower_4_2_1)) as FishPower_4_2_1;
			lineScript.SetTarget(GetCubePosition(x1, y1));
		}

        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

		// From here on, every effect sits on the first tile. The stick effects that follow differ
		// only in end size and starting rotation.
		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_3);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		FishPower_4_5 stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		// All sticks share the same start size, alpha step and phase frames. Only SetEndSize and
		// SetStartRotation vary between them, so the spread of angles sets the shape of the burst.
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(180, 260);
		// The first four sticks use the smaller end size and start at 1, 90, 180 and 270 degrees.
		// The eight after them use the larger end size and fill the angles in between.
		stickScript.SetStartRotation(1);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(180, 260);
		stickScript.SetStartRotation(90);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(180, 260);
		stickScript.SetStartRotation(180);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(180, 260);
		stickScript.SetStartRotation(270);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(200, 260);
		stickScript.SetStartRotation(30);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(200, 260);
		stickScript.SetStartRotation(60);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(200, 260);
		stickScript.SetStartRotation(120);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(200, 260);
		stickScript.SetStartRotation(SPEED_DE_Y_POS_LEVEL_MAGIC);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(200, 260);
		stickScript.SetStartRotation(210);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(200, 260);
		stickScript.SetStartRotation(240);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(200, 260);
		stickScript.SetStartRotation(300);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_5);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		stickScript = fishPowerObj.GetComponent(typeof(FishPower_4_5)) as FishPower_4_5;
		stickScript.SetStartSize(DIMAOND_TIPS_FRAME_GAP_TOTAL, 5);
		stickScript.SetAlphaStep(0.04f);
		stickScript.SetPhaseFrame(15, 20);
		stickScript.SetEndSize(200, 260);
		stickScript.SetStartRotation(330);

		// The ring effects are grouped in widening size bands: 20–80 and 30–120 with the
		// "fishPower_4_4" sprite, then bands up to 280–360 with the "fishPower_4_3_3x" sprites.
		// Each group appears after a further 0.08-second wait.
		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		FishPower_4_4 circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(20, 80);
		circleScript.SetRotate(0);
		circleScript.SetSpriteName("fishPower_4_4");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 15);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(30, 120);
		circleScript.SetRotate(0);
		circleScript.SetSpriteName("fishPower_4_4");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 15);

        yield return new WaitForSeconds(0.08f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(90, 120);
		circleScript.SetRotate(0);
		circleScript.SetSpriteName("fishPower_4_3_33");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		// Only the later rings set a phase-two scale factor. The first two keep whatever default
		// FishPower_4_4 holds.
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(120, SPEED_DE_Y_POS_LEVEL_MAGIC);
		circleScript.SetRotate(90);
		circleScript.SetSpriteName("fishPower_4_3_33");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		yield return new WaitForSeconds(0.08f);

        fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(SPEED_DE_Y_POS_LEVEL_MAGIC, 160);
		circleScript.SetRotate(0);
		circleScript.SetSpriteName("fishPower_4_3_35");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(160, 200);
		circleScript.SetRotate(DIMAOND_TIPS_FRAME_GAP_TOTAL);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(160, 200);
		circleScript.SetRotate(90);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(160, 200);
		circleScript.SetRotate(SPEED_DE_Y_POS_LEVEL_MAGIC);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

        yield return new WaitForSeconds(0.08f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(200, 250);
		circleScript.SetRotate(0);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(200, 250);
		circleScript.SetRotate(DIMAOND_TIPS_FRAME_GAP_TOTAL);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(200, 250);
		circleScript.SetRotate(90);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(200, 250);
		circleScript.SetRotate(120);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(200, 250);
		circleScript.SetRotate(200);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(250, 300);
		circleScript.SetRotate(0);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(250, 300);
		circleScript.SetRotate(30);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(250, 300);
		circleScript.SetRotate(DIMAOND_TIPS_FRAME_GAP_TOTAL);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(250, 300);
		circleScript.SetRotate(80);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(280, 360);
		circleScript.SetRotate(120);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

		fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_4);
		fishPowerObj.transform.parent = _powerPanel.transform;
		fishPowerObj.transform.localPosition = GetCubePosition(x1, y1);
		circleScript = fishPowerObj.GetComponent(typeof(FishPower_4_4)) as FishPower_4_4;
		circleScript.SetSize(280, 360);
		circleScript.SetRotate(0);
		circleScript.SetSpriteName("fishPower_4_3_34");
		circleScript.SetFrameCount(BLOCKS_POWER_COLUM, 20);
		circleScript.SetPhase2ScaleFactor(1.01f);

        // The neighbour marking waits until the ring effects have started, so the extra output is
        // shown after the burst has played.
        yield return new WaitForSeconds(SPEED_FACTOR_ACC);

        GameCube cubeScript;
        // Equal x for the first two tiles is read as a vertical match; anything else is treated as
        // horizontal. Only tiles one and two are compared, so the four tiles must really lie in
        // one line for either branch to cover the right cells.
        if (x1 == x2)
        {
            // minY and maxY are the lowest and highest of the four rows, whatever order the tiles
            // were recorded in. For rows 5, 3, 6, 4 they come out as 3 and 6.
            int minY = y1;
            int maxY = y1;

            if (minY > y2)
            {
                minY = y2;
            }

            if (minY > y3)
            {
                minY = y3;
            }

            if (minY > y4)
            {
                minY = y4;
            }

            if (maxY < y2)
            {
                maxY = y2;
            }
            
            if (maxY < y3)
            {
                maxY = y3;
            }

            if (maxY < y4)
            {
                maxY = y4;
            }

            // The cells checked are one above and one below the column, plus the six cells beside
            // it in each neighbouring column, from minY - 1 to maxY + 1. For rows 3..6 in column
            // 2, that is (2,2) and (2,7), then rows 2..7 in columns 1 and 3: fourteen cells in
            // all.
            cubeScript = GetCubeScriptWithTarget(x1, minY - 1);
            // A null result is skipped, so a position with no cube adds nothing. Only cube types
            // that the stage manager lists as gather types get the effect and the extra output.
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1, minY - 1);
                // Each qualifying neighbour gains exactly one extra output. Every position appears
                // once in this list, so no cube is counted twice by a single activation.
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1, maxY + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1, maxY + 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 - 1, minY - 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 - 1, minY - 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 - 1, minY);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 - 1, minY);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 - 1, minY + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 - 1, minY + 1);
                cubeScript.OutputNum += 1;
            }

            // minY + 2 stands for the third row of the match. For four tiles in a row, minY + 1,
            // minY + 2 and maxY cover every row between the ends.
            cubeScript = GetCubeScriptWithTarget(x1 - 1, minY + 2);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 - 1, minY + 2);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 - 1, maxY);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 - 1, maxY);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 - 1, maxY + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 - 1, maxY + 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 + 1, minY - 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 + 1, minY - 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 + 1, minY);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 + 1, minY);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 + 1, minY + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 + 1, minY + 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 + 1, minY + 2);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 + 1, minY + 2);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 + 1, maxY);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 + 1, maxY);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(x1 + 1, maxY + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(x1 + 1, maxY + 1);
                cubeScript.OutputNum += 1;
            }
        }
        else
        {
            // This is the horizontal counterpart: minX and maxX are the leftmost and rightmost of
            // the four columns, found in the same way as the rows above.
            int minX = x1;
            int maxX = x1;

            if (minX > x2)
            {
                minX = x2;
            }

            if (minX > x3)
            {
                minX = x3;
            }

            if (minX > x4)
            {
                minX = x4;
            }

            if (maxX < x2)
            {
                maxX = x2;
            }
            
            if (maxX < x3)
            {
                maxX = x3;
            }

            if (maxX < x4)
            {
                maxX = x4;
            }

            // The cells checked are one to the left and one to the right of the row, plus the six
            // cells above and the six below, from minX - 1 to maxX + 1. For columns 3..6 in row 4,
            // that is (2,4) and (7,4), then columns 2..7 in rows 3 and 5.
            cubeScript = GetCubeScriptWithTarget(minX - 1, y1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX - 1, y1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(maxX + 1, y1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(maxX + 1, y1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(minX - 1, y1 - 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX - 1, y1 - 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(minX, y1 - 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX, y1 - 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(minX + 1, y1 - 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX + 1, y1 - 1);
                cubeScript.OutputNum += 1;
            }

            // minX + 2 is the third column of the match. With four tiles, minX, minX + 1, minX + 2
            // and maxX are the four matched columns.
            cubeScript = GetCubeScriptWithTarget(minX + 2, y1 - 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX + 2, y1 - 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(maxX, y1 - 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(maxX, y1 - 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(maxX + 1, y1 - 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(maxX + 1, y1 - 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(minX - 1, y1 + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX - 1, y1 + 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(minX, y1 + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX, y1 + 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(minX + 1, y1 + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX + 1, y1 + 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(minX + 2, y1 + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(minX + 2, y1 + 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(maxX, y1 + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(maxX, y1 + 1);
                cubeScript.OutputNum += 1;
            }

            cubeScript = GetCubeScriptWithTarget(maxX + 1, y1 + 1);
            if (cubeScript != null && StageManager.GetInstance().CubeTypeInGather(cubeScript.GetCubeType()))
            {
                fishPowerObj = GameObject.Instantiate(fishPowerPrefab_4_1);
                fishPowerObj.transform.parent = _powerPanel.transform;
                fishPowerObj.transform.localPosition = GetCubePosition(maxX + 1, y1 + 1);
                cubeScript.OutputNum += 1;
            }
        }

        // This final wait keeps the display count raised while the last spawned effects play.
        // After it, other code that reads the count sees the power as finished.
        yield return new WaitForSeconds(0.2f);

        this.fishPowerDisplayCount--;
    }

}
