public static class ToyScene { public static void Build() { } }
