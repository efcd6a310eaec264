;; Hatch patterns: "*name" then "angle, x, y, delta-x, delta-y [, dash, gap, ...]" per line family
*ANSI31, ANSI Iron, Brick, Stone masonry
45, 0,0, 0,.125
*ISO (Steel), ISO Steel
45, 0,0, 0,3
45, 0,1, 0,3
