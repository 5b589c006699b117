/*
 * Lists the ascending level targets: steps of ten up to 100, then steps of fifty up to 1000.
 */
using UnityEngine;

static class AchievementLevel
{
    public static int[] ACHIEVEMENT_LEVEL_NAME = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600, 650, 700, 750, 800, 850, 900, 950, 1000 };
}
