(function () {
	'use strict';

})();
