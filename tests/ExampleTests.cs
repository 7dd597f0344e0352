/*
 * Runs Program.Main with console output captured and compares the printed lines exactly. The first
 * test reads the example asset folder, found relative to the test binary; the second writes its
 * own JSON templates to a new temporary folder.
 */
using ModelVariantExample;
using Xunit;
namespace ModelVariantTests;

public class ExampleTests {
    private static string Run(params string[] args) {
        StringWriter output = new();
        Console.SetOut(output);
        Program.Main(args);
        // Normalising line endings lets the expected "\n" strings match on any platform.
        return output.ToString().ReplaceLineEndings("\n");
    }

    [Fact]
    public void ShowsFirstMatchingVariantPerBuildingElseDefault() {
        Assert.Equal("Fence at 0,0,0 shows FenceCorner\nFence at 1,0,0 shows FenceEnd\n"
                     + "Fence at 0,1,0 shows FencePost\n",
            Run(Path.Combine(AppContext.BaseDirectory, "../../../../example/assets"), "Fence",
                "0,0,0", "Fence", "1,0,0", "Fence", "0,1,0", "Wall", "2,0,0"));
    }

    [Fact]
    public void LoadsVariantsSavedUnderOldNameAndSkipsThoseWhoseRulesFail() {
        string folder = Directory.CreateTempSubdirectory().FullName;
        void Write(string name, string json) =>
            File.WriteAllText(Path.Combine(folder, name + ".json"), json);
        Write("Hidden", "{}");
        Write("Shown", "{}");
        Write("Block", """{ "BlockObject": {} }""");
        Write("Wall", """{ "BlockObject": {}, "PrefabSpec": { "_prefabName": "Wall" } }""");
        Write("Post", """
            { "BlockObject": {}, "BuildingModel": {}, "PrefabSpec": { "_prefabName": "Post" },
              "NeighbourBasedModelVariantProviderSpec": { "_defaultModelPath": "Hidden",
                "_variantSpecifications": [
                  { "_modelPath": "Hidden", "_rules": [
                    { "_offset": { "x": 1, "y": 0, "z": 0 }, "_prefabsNames": ["Block"] }] },
                  { "_modelPath": "Hidden", "_rules": [
                    { "_offset": { "x": 0, "y": 1, "z": 0 }, "_prefabsNames": ["Fence"] }] },
                  { "_modelPath": "Shown", "_rules": [] }] } }
            """);
        // Post's first variant wants Block at 1,0,0, which has no PrefabSpec; its second wants
        // Fence at 0,1,0, which is named Wall; the third has no rules, so Shown is printed.
        Assert.Equal("Post at 0,0,0 shows Shown\n",
            Run(folder, "Post", "0,0,0", "Block", "1,0,0", "Wall", "0,1,0"));
    }
}
