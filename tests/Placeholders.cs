public static class SleepScene { public static void Build() { } }
public static class ToyScene { public static void Build() { } }
