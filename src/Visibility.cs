/// <summary>
/// Four enumerations whose members take implicit values counting up from zero.
/// </summary>
public enum Visibility {
    Dynamic,
    Static,
    Always,
    None
};

public enum LineType {
    Continuous,
    Discrete
};

public enum Joins {
    Fill,
    Weld,
    None
};

public enum Brightness {
    Fog,
    None
};
