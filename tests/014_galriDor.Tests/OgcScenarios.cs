namespace galriDor.Tests
{
    static class OgcScenarios
    {
        public static void Build(string name, Driver d) { throw new System.ArgumentException("Unknown scenario " + name); }
    }
}
