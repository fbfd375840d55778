/*
 * The lane a traffic vehicle is placed in.
 */
public enum CarPosition { Left, Center, Right }
