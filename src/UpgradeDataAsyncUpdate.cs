/*
 * Spreads affection calculations over several calls. Tiles are pushed onto a stack, and Update
 * handles the most recently pushed first, computing at most maxCount new results per call. Results
 * are cached by blueprint, so tiles sharing a blueprint reuse one calculation without counting
 * against the limit.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class UpgradeDataAsyncUpdate
{
    Dictionary<UpgradeBlueprint, BlueprintSmall.UpgradeData> cache =
        new Dictionary<UpgradeBlueprint, BlueprintSmall.UpgradeData>();

    Stack<BlueprintSmall> stack = new Stack<BlueprintSmall>();

    public void Push(BlueprintSmall bp)
    {
        stack.Push(bp);
    }

    public void Update(int maxCount)
    {
        if (stack.Count == 0)
        {
            return;
        }

        int i = 0;
        // A computed tile is not popped straight away; a later pass peeks it again, finds the
        // cache entry, reapplies it and pops it. With maxCount 1, each call computes one tile, and
        // that tile is popped at the start of the next call.
        while (stack.Count != 0 && i < maxCount)
        {
            var current = stack.Peek();
            if (cache.ContainsKey(current.Item.UpgradeBlueprint))
            {
                var x = cache[current.Item.UpgradeBlueprint];
                current.ShowCprAndAffections(x);
                stack.Pop();
                continue;
            }
            else
            {
                var x = current.CalculateAndShowAffections();
                cache[current.Item.UpgradeBlueprint] = x;
                i++;
            }
        }
    }
}
