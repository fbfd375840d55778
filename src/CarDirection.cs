/*
 * Where a pooled traffic vehicle heads once it has covered GameControl.distanceToCover: on in its
 * lane, into the lane on its right or left, or standing with its hazard lights on.
 */
public enum CarDirection { Normal, Right, Left, Static }
